namespace BrateRel.vt.root
{
    /// <summary>
    /// Shows whether the car's machine skill runs (its skill animation).
    /// </summary>
    public class CarSkill
    {
        private CarView carView;

        public bool skilling;

        public CarSkill(CarView carViewObject)
        {
            carView = carViewObject;
        }

        public void NotifyCarSkill(bool on)
        {
            skilling = on;
            carView.carSkillAnimator.SetBool("Skill", on);
        }
    }
}
