namespace SvyDrv
{
    /// <summary>
    /// Shared markers used by the survey features.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// The "not set" marker for doubles; it equals Constants.NULL_DOUBLE, the value that
        /// EMSurveyPoint starts its coordinates at.
        /// </summary>
        public const double NullReplaceDouble = Constants.NULL_DOUBLE;
    }
}
