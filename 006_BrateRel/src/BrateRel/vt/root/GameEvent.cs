namespace BrateRel.vt.root
{
    /// <summary>
    /// Game loop and play state events, bridged across contexts by RootContext.
    /// </summary>
    public enum GameEvent
    {
        GAME_PLAY_UPDATE,
        GAME_PLAY_FIXUPDATE,
        GAME_PLAY_OVER_UPDATE,
        GAME_HOME_UPDATE,
        PLAY_LOOP,
        HOME_LOOP,
        GAME_OVER,
        GAME_PAUSE,
        GAME_REPLAY,
        GAME_PLAY_OVER
    }
}
