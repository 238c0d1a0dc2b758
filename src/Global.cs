using System;
using System.Globalization;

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

        /// <summary>
        /// The "not set" date: Constants.NULL_DATE read month-first with the invariant culture, so
        /// it is the same on every machine.
        /// </summary>
        public static readonly DateTime NullReplaceDate = DateTime.Parse(Constants.NULL_DATE, CultureInfo.InvariantCulture);
    }
}
