namespace AlarmClock.Shell
{
    /// <summary>
    /// Icons Types
    /// </summary>
    /// <remarks>
    /// The enumerated values define the icon that is tied to the notification
    /// you want to display to the user.
    /// </remarks>
    public enum BalloonTipIcon 
    {
        /// <summary>
        /// No icon.
        /// </summary>
        None = 0,
        /// <summary>
        /// Informational icon.
        /// </summary>
        Info = 1, // NIIF_INFO = 0x00000001,
        /// <summary>
        /// Warning icon.
        /// </summary>
        Warning = 2, // NIIF_WARNING = 0x00000002,
        /// <summary>
        /// Error icon.
        /// </summary>
        Error = 3, // NIIF_ERROR = 0x00000003
    }
}
