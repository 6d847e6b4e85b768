namespace BrateRel.vt.root
{
    /// <summary>
    /// Whether the race camera follows the car, has stopped (game over) or is paused.
    /// </summary>
    public enum CameraMove
    {
        CameraMove,
        CameraStop,
        CameraPause
    }

    /// <summary>
    /// The race camera's zoom step in a corner: none, zooming out, coming back.
    /// </summary>
    public enum CameraScale
    {
        None,
        ZoomUP,
        ZoomDown
    }
}
