/*
 * String keys for garage events. Each constant's value is identical to its name, so a key
 * dispatched anywhere matches by text.
 */
namespace BrateRel.vt.root
{
    
    public class GarageEvent
    {
        public const string LoadHomeGarage                  = "LoadHomeGarage";
        public const string GarageRestartInitData           = "GarageRestartInitData";
        public const string GarageFiveToSecondView          = "GarageFiveToSecondView";

        public const string CanvasActiveControll            = "CanvasActiveControll";
        public const string GARAGE_UPDATE                   = "GARAGE_UPDATE";
    }
}
