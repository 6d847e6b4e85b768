namespace BrateRel.vt.root
{
    /// <summary>
    /// One entry of a ComboBox: the caption shown in its list.
    /// </summary>
    public class ComboBoxItem
    {
        public string Caption;
    }
}
