/*
 * Holds the cut-in prefab folder and the tuning numbers for the super jumping skill: force
 * factors, speed caps, a rotation and flight speeds.
 */
namespace BrateRel.vt.root
{
    public class SkillConst
    {
        public const string CutinResourcePath = "Prefabs/SkillCutIn";

        // ジャンプ台スキルの初速力係数：左方向／上方向
        public const float SuperJumpingLeftForceFactor = 5.0f;
        public const float SuperJumpingUpForceFactor   = 3.0f;
        // ジャンプ台スキルの最大速度：左方向／上方向
        public const float SuperJumpingLeftMaxSpeed = 200.0f;
        /// <summary>
        /// The left cap of 200 is four times the up cap of 50.
        /// </summary>
        public const float SuperJumpingUpMaxSpeed   =  50.0f;
        // ジャンプ台スキルの回転角度
        public const float SuperJumpingFlightRotation = 25.0f;

        // ジャンプ台スキルの飛翔スピード：左方向／上方向
        public const float SuperJumpingRightSpeed = 7.0f;
        public const float SuperJumpingUpSpeed    = 3.5f;
    }
}
