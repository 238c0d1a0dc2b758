using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv {
    static class ParseUtilities {

        //Parses a double for the driver and returns it
        public static Double ParseDouble(IMonitor _monitor, String _strLine, String _strErrDesc) {
            Double val = 0.0;
            if (_strLine.Length == 0) {
                val = Constants.NULL_DOUBLE;
                _monitor.AppendError(_strErrDesc + ": No value specified for numeric attribute.");
                return val;
            }

            try {
                val = Double.Parse(_strLine);
                if (Double.IsNaN(val)) {
                    val = Constants.NULL_DOUBLE;
                    _monitor.AppendError(_strErrDesc + ", not a numeric value : " + _strLine);
                }
            }
            catch (Exception ) {
                val = Constants.NULL_DOUBLE;
                _monitor.AppendError(_strErrDesc + ", not a numeric value : " + _strLine);
            }

            return val;
        }

        public static DateTime ParseDate(IMonitor _monitor, String _strLine, String _strErrDesc) {
            // Fallback date if parsing fails. Survey dates are month-first, like the literal, so
            // both are parsed with the invariant culture and read the same on every machine.
            DateTime dateTime = Global.NullReplaceDate;
            _strLine = _strLine.Trim();
            try {
                dateTime = DateTime.Parse(_strLine, CultureInfo.InvariantCulture);
            }
            catch (Exception ) {
                _monitor.AppendError(_strErrDesc + ", invalid date value : " + _strLine);
            }
            return dateTime;
        }

        /// <summary>
        /// Out-of-range positions give "" rather than throwing, so short fixed-width lines read as
        /// empty fields.
        /// </summary>
        public static string ParseString(string _strLine, int _lStart, int _lLength = -1) {
            return Substring(_strLine, _lStart, _lLength).Trim();
        }

        //Standard substring for VB - returns nothing if there is an error
        public static string Substring(string _strLine, int _lStart, int _lLength = -1) {
            try {
                if (_lLength == -1) {
                    return _strLine.Substring(_lStart);
                }

                return _strLine.Substring(_lStart, _lLength);
            }
            catch (Exception ) {
                return "";
            }
        }

        public static DateTime ParseTime(IMonitor _monitor, String _strLine, String _strErrDesc) {
            // A failed parse returns the current time, which cannot be told apart from a real
            // value.
            DateTime dateTime = DateTime.Now;
            _strLine = _strLine.Trim();

            try {
                dateTime = DateTime.Parse(_strLine, CultureInfo.InvariantCulture);
            }
            catch (Exception ) {
                _monitor.AppendError(_strErrDesc + ", invalid time value : " + _strLine);
            }

            return dateTime;
        }

        /// <summary>
        /// Takes the last two characters, so "0930" and "9:30" both give 30; -1 means failure.
        /// </summary>
        public static int ParseTimeMinutes(IMonitor _monitor, String _strLine, String _strErrDesc) {
            int lMinutes = -1;
            try {
                lMinutes = Int32.Parse(_strLine.Substring(_strLine.Length - 2, 2));
            }
            catch (Exception ) {
                _monitor.AppendError(_strErrDesc + ", invalid time value : " + _strLine);
            }

            return lMinutes;
        }

        /// <summary>
        /// A 4-character time with a colon, such as "9:30", has a one-digit hour. "0930" uses two
        /// digits and gives 9; -1 means failure.
        /// </summary>
        public static int ParseTimeHours(IMonitor _monitor, String _strLine, String _strErrDesc) {
            int lHours = -1;
            int numChars = 2;

            if (_strLine.Length == 4 && _strLine.Contains(':')) {
                numChars = 1;
            }

            try {
                lHours = Int32.Parse(_strLine.Substring(0, numChars));
            }
            catch (Exception ) {
                _monitor.AppendError(_strErrDesc + ", invalid time string : " + _strLine);
            }


            return lHours;
        }

        /// <summary>
        /// Expects degrees-minutes-seconds separated by dashes with spaces removed. Example:
        /// "12-30-36" gives 12 + 30/60 + 36/3600 = 12.51. Empty or short input returns 0, not
        /// 0.0001.
        /// </summary>
        public static Double ParseAngle(IMonitor _monitor, String _strLine, String _strErrDesc) {
            Double val = 0.0;

            string strAngle = _strLine.Trim();
            while( strAngle.Contains(' ')) {
                strAngle = strAngle.Remove(strAngle.IndexOf(' '), 1);
            }
            if (strAngle.Length == 0) {
                _monitor.AppendError(_strErrDesc + ": No value specified for angular attribute.");
                return val;
            }

            // A leading minus sign negates the whole angle, so "-0-10-00" gives -0.1667. It is
            // taken off first, since it would otherwise split off an empty first part.
            bool bNegative = strAngle.StartsWith("-");
            if (bNegative) {
                strAngle = strAngle.Substring(1);
            }
            string[] strHandle = strAngle.Split('-');
            if (strHandle.Length < 3) {
                _monitor.AppendError(_strErrDesc + ": Invalid Angle - angle should be written as three numbers separated by dashes : " + _strLine);
                return val;
            }
            else {
                // Only reports bad parts; parsing still goes on below and bad parts become 0.0001.
                for (int i = 0; i < strHandle.Length; i++) {
                    double dPart;
                    if (!Double.TryParse(strHandle[i], out dPart)) {
                        _monitor.AppendError(_strErrDesc + ": Invalid Angle - angle should be written as three numbers separated by dashes : " + _strLine);
                    }
                }
            }

            Double dDegrees = ParseDouble(_monitor, strHandle[0], _strErrDesc);
            Double dMinutes = ParseDouble(_monitor, strHandle[1], _strErrDesc);
            Double dSeconds = ParseDouble(_monitor, strHandle[2], _strErrDesc);
            val = dDegrees + dMinutes / 60 + dSeconds / 3600;
            if (bNegative) {
                val = -val;
            }

            return val;
        }

        /// <summary>
        /// Failure returns 9999999, the same value GenericSurveyError treats as an unknown line.
        /// </summary>
        public static int ParseInt(IMonitor _monitor, String _strLine, String _strErrDesc) {
            int lTemp = 0;
            if (_strLine.Length == 0) {
                lTemp = Constants.NULL_LONG;
                _monitor.AppendError(_strErrDesc + ": No value specified for numeric attribute.");
                return lTemp;
            }

            try {
                lTemp = Int32.Parse(_strLine);
                if (lTemp == Double.NaN) {
                    lTemp = Constants.NULL_LONG;
                    _monitor.AppendError(_strErrDesc + ", invalid Numeric Value : " + _strLine);
                }
            }
            catch (Exception ) {
                lTemp = Constants.NULL_LONG;
                _monitor.AppendError(_strErrDesc + ", invalid Numeric Value : " + _strLine);
            }

            return lTemp;
        }

        //Parses coordinate information from a line.  First it checks the line for a comma, if it finds
        //one, it splits the string at the comma and tasks each part.  If it doesn't find a comma, it 
        //splits the string at spaces, drops the empty parts, than parses the remaining strings.
        //If it fails at either point, an error is appended to the monitor output -- notifing the user that
        //the colums were not in the correct position;  An example error message would be:
        //"Line 29 parsing error: Invalid Coordinates - X,Y (Easting, Northing) : 29.329, 39.48392"
        //Coordinates are parsed into Easting Northing
        public static double[] ParseCoordinates(IMonitor _monitor, String _strLine, String _strErrDesc) {

            double[] val = new double[2];

            _strErrDesc = _strErrDesc + " : " + _strLine ;

            string[] strHandle = _strLine.Split(',');

            if (strHandle.Length == 2) {
                val[1] = ParseDouble(_monitor, strHandle[0], _strErrDesc);
                val[0] = ParseDouble(_monitor, strHandle[1], _strErrDesc);
            }
            else {
                // Runs of spaces leave empty parts, which are dropped so "100   200" still gives
                // two values.
                strHandle = SplitNoDuplicates(_strLine, " ");

                if (strHandle.Length == 2) {                    //will only equal 2 if both coorindates were parsed
                    val[1] = ParseDouble(_monitor, strHandle[0], _strErrDesc);
                    val[0] = ParseDouble(_monitor, strHandle[1], _strErrDesc);
                }
                else {                                          //otherwise, something went wrong
                    val[1] = Constants.NULL_DOUBLE;
                    val[0] = Constants.NULL_DOUBLE;
                    _monitor.AppendError(_strErrDesc);
                }
            }
            return val;
        }

        /// <summary>
        /// Splits on every character of the delimiter and removes all empty strings from the
        /// result.
        /// </summary>
        public static String[] SplitNoDuplicates(String _strLine, String _strDelimiter) {

            String[] strHandle = _strLine.Split(_strDelimiter.ToCharArray());

            string val = "";

            List<string> pts = strHandle.ToList();

            while (pts.Contains(val)) {
                pts.Remove(val);
            }

            strHandle = pts.ToArray();

            return strHandle;
        }
    }
}
