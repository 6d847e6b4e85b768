/*
 * Holds map course paths. LoginBonusSprite has a {0} slot, so string.Format with 3 gives
 * "Prefabs/GameMap/3/".
 */
namespace BrateRel.vt.root
{
    public class MapCourseConst
    {
        public const string BackgroundUIPath = "PopUpWindow/Top/SelectStageImage";
        public const string LoginBonusSprite = "Prefabs/GameMap/{0}/";
        public const string CourseInfo = "CourseInfo";
    }
}
