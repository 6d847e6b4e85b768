namespace BrateRel.vt.root
{
    /// <summary>
    /// What the car is doing: waiting at the start (CarStop), running, thrown back by an
    /// obstacle, falling, or stopping at the end of the run.
    /// </summary>
    public enum CarState
    {
        CarStop,
        CarRun,
        CarStrikeObstacle,
        CarFall,
        CarReadyStop
    }

    /// <summary>
    /// The speed-up in force. Nothing is plain running; None marks a speed-up that has just
    /// ended, and the car's next update turns it back into Nothing.
    /// </summary>
    public enum CarRunUp
    {
        Nothing,
        None,
        Boosting,
        Iteming,
        Skilling,
        cornerIng
    }

    /// <summary>
    /// Why the car's run ended early.
    /// </summary>
    public enum CarGameOverType
    {
        None,
        CarBatteryEmpty,
        CarOutside
    }

    /// <summary>
    /// Messages the UI sends to the car (CarUIView.SetUIinfoToCar).
    /// </summary>
    public enum CarControlStatus
    {
        Accelerate,
        SpeedBoost,
        SpeedBoostFinished,
        SkillFinished
    }

    /// <summary>
    /// The part slots a car model is built from.
    /// </summary>
    public enum CarPartsType
    {
        RollerPart,
        TirePart,
        WheelPart,
        RearBumperPart,
        FrontBumperPart
    }

    /// <summary>
    /// How the main car's race ended against the NPC.
    /// </summary>
    public enum GameState
    {
        None,
        CarMainFaildOver,
        CarMainWinOver
    }
}
