namespace Analytics
{
    /// <summary>
    /// Information on the event's tracking status
    /// </summary>
    public enum EventRecordStatus
    {
        Failed,

        Recorded,

        UniqueCountExceeded,

        ParamsCountExceeded,

        LogCountExceeded,

        LoggingDelayed,
    }


    /// <summary>
    /// User gender for analytics; None means unspecified.
    /// </summary>
    public enum UserGender
    {
        /// <summary>
        /// Default unspecified value.
        /// </summary>
        None,

        /// <summary>
        /// Gender Male.
        /// </summary>
        Male,

        /// <summary>
        /// Gender Female.
        /// </summary>
        Female
    }
}
