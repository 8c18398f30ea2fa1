namespace DorlaDex
{
    /// <summary>
    /// Outcome of a log-in against an RD server's feed.
    /// </summary>
    public enum LoginState
    {
        Invalid,
        Expired,
        success
    }

    /// <summary>
    /// Steps of the reset password wizard.
    /// </summary>
    public enum PwdWizardStep
    {
        UserName,
        PinCode,
        NewPwd
    }

    /// <summary>
    /// Steps of the unlock account wizard.
    /// </summary>
    public enum UnlockWizardStep
    {
        UserName,
        PinCode
    }

    public delegate void SetControlPropertyThreadSafeDelegate(System.Windows.Forms.Control control, string propertyName, object propertyValue);
}
