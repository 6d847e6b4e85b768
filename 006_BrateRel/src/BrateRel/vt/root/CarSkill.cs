using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// The car's machine skill while it runs: its skill animation and its boost, the run speed
    /// times the skill's speed factor (up to the skill boost cap) at the skill boost power; its end
    /// brings the defaults back.
    /// </summary>
    public class CarSkill
    {
        private CarView carView;

        public CarSkill(CarView carViewObject)
        {
            carView = carViewObject;
        }

        public void NotifyCarSkill(bool on)
        {
            CarParameter parameter = carView.carParameter;
            carView.carSkillAnimator.SetBool("Skill", on);
            parameter.currentRunSpeed = on ? Mathf.Min(parameter.defaultRunSpeed * parameter.machineSkillSpeedFactor, parameter.maxSkillBoostSpeed) : parameter.defaultRunSpeed;
            parameter.currentRunPower = on ? parameter.maxSkillBoostPower : parameter.defaultRunPower;
            if (!on)
            {
                carView.carSpeedUp = CarRunUp.None;
            }
        }
    }
}
