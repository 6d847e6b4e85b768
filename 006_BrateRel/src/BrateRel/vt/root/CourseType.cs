namespace BrateRel.vt.root
{
    /// <summary>
    /// Course kinds as the course info's courseType number holds them (1 normal, 2 week, 3
    /// event); EventCourseSelect is the home map's event course list.
    /// </summary>
    public enum CourseType
    {
        Normal = 1,
        Week = 2,
        Event = 3,
        EventCourseSelect = 4
    }
}
