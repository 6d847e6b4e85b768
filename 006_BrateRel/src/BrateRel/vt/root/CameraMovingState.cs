/*
 * Holds three camera movement states: none, CameraMove and CameraStop, with no behavior.
 */
namespace BrateRel.vt.root
{
    public enum CameraMovingState
    {
        none,
        CameraMove,
        CameraStop
    }
}
