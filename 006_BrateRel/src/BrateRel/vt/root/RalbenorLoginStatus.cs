namespace BrateRel.vt.root
{
    /// <summary>
    /// The social (Ralbenor) login state the server keeps for the user (ralbenorLoginInfo).
    /// </summary>
    public enum RalbenorLoginStatus
    {
        NoLogin = 0,
        Login = 1
    }

    /// <summary>
    /// How DataMainService.OnUserRegist signs the user in: linking from the option screen
    /// associates the social account with the current user (loginType 3).
    /// </summary>
    public enum RalbenorSignUpType
    {
        OptionForLink = 3
    }
}
