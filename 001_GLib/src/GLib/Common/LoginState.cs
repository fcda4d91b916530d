namespace GLib.Common
{
    /// <summary>
    /// Login progress states valued 0 to 3, from None through NoLogin, Logging and LoginFinish.
    /// </summary>
    public enum LoginState
    {
        None = 0,
        NoLogin = 1,
        Logging = 2,
        LoginFinish = 3,
    }
}
