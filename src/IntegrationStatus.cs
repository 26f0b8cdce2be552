namespace talrerel
{
    /// <summary>
    /// Various statuses for a vault extension.
    /// </summary>
    [System.Flags]
    public enum IntegrationStatus
    {
        /// <summary>
        /// Integration is completely or mostly inactive.
        /// </summary>
        Inactive = 0,

        /// <summary>
        /// Integration is at least partially active.
        /// </summary>
        Active = 1,

        /// <summary>
        /// Integration is inactive and configuration is fundamentally broken.
        /// </summary>
        FatalConfigurationErrors = 2,

        /// <summary>
        /// No status has been computed yet; sets no flag.
        /// </summary>
        Pending = 0
    }
}
