
/*
 * Applies one passive skill's multiplier: SkillCalculation scales a coefficient by
 * passiveCoefficient only when the asked skill type matches (2 × 1.5 = 3); otherwise it returns
 * the coefficient unchanged.
 */
namespace BrateRel.vt.root {
    public class PassiveSkillView {
        public PassiveSkillType passiveSkillType;
        public float passiveCoefficient;

        public PassiveSkillView() {

        }

        public float SkillCalculation(PassiveSkillType skillType, float coefficient) {
            if (skillType != passiveSkillType) {
                return coefficient;
            } else {
                return coefficient * passiveCoefficient;
            }

        }
    }
}
