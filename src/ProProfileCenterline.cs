using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    /// <summary>
    /// Centerline read from PRO data. Most properties return fixed values; only the points and
    /// SurveyDate hold data.
    /// </summary>
    class ProProfileCenterline : IProfileCenterline
    {
        protected List<ProSurveyPoint> m_pPoints;
        DateTime m_dtSurveyDate;

        public ProProfileCenterline()
        {
            m_pPoints = new List<ProSurveyPoint>();
            m_dtSurveyDate = Global.NullReplaceDate;
        }

        /// <summary>
        /// m_nLine is set to different fixed values along the way, so after an exception its value
        /// shows which step was last reached.
        /// </summary>
        public bool AddPointFromLine(ProSurvey _source, int _lPID, string _strLine)
        {
            _source.m_nLine = 324123;
            IMonitor pMonitor = _source;
            ProSurveyPoint pPoint = new ProSurveyPoint();

            // 0.0001 serves as a marker value: if any parsed value still equals it, the record is
            // rejected further down.
            double dStation = Constants.NULL_DOUBLE;
            double dX = Constants.NULL_DOUBLE;
            double dY = Constants.NULL_DOUBLE;
            double dZ = Constants.NULL_DOUBLE;

            //Parse the tokens by spaces.
            string[] tokens = ParseUtilities.SplitNoDuplicates(_strLine, " ");

            // At the very least we should have the coordinates.
            if (tokens.Length - 1 < 3)
            {
                SurveyUtilities.PropogateError(pMonitor.errorQueue,
                   pMonitor.Filename, Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD,
                   Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, pMonitor.LineNumber,
                   "Invalid Data Record. PRO data record must contain a station, easting, northing, elevation, and code values separated by spaces.");

                pMonitor.LineNumber++;
                _source.m_nLine = 123488; throw new Exception("tokens length less than 3");
            }

            //Try parsing the values. Log if errors occur.
            dStation = ParseUtilities.ParseDouble(pMonitor, tokens[0].Trim(), "Non-numeric station");
            dX = ParseUtilities.ParseDouble(pMonitor, tokens[1].Trim(), "Non-numeric X value");
            dY = ParseUtilities.ParseDouble(pMonitor, tokens[2].Trim(), "Non-numeric Y value");
            dZ = ParseUtilities.ParseDouble(pMonitor, tokens[3].Trim(), "Non-numeric Z value");

            // A field that really contains 0.0001 is rejected here too, because it cannot be told
            // apart from the marker.
            if (dStation == Constants.NULL_DOUBLE || dX == Constants.NULL_DOUBLE || dY == Constants.NULL_DOUBLE || dZ == Constants.NULL_DOUBLE) 
            { 
                _source.m_nLine = 888888; throw new Exception(tokens[1].Trim()); 
            }

            // A fifth token is the point code; its name is looked up only when the source has a
            // code dictionary.
            if (tokens.Length - 1 >= 4)
            {
                _source.m_nLine = 78979;
                string _strCodeName = "";
                if (_source.CodeDictionary != null)
                {
                    _strCodeName = SurveyUtilities.LookupSurveyCode(tokens[4], _source.CodeDictionary);
                }
                _source.m_nLine = 2313246;
                pPoint.Init(_lPID, dStation, dX, dY, dZ, tokens[4], _strCodeName);
            }
            else
            {
                _source.m_nLine = 564465;
                pPoint.Init(_lPID, dStation, dX, dY, dZ, "", "");
            }

            m_pPoints.Add(pPoint);
            pPoint = null;
            pMonitor.LineNumber++;
            return true;
        }


        /// <summary>
        /// The SurveyPoints of the centerline. In a generic ISurveyPoint interface.
        /// </summary>
        public ISurveyPointIterator Points
        {
            // Builds a new iterator on each access, over a copy of the current point list.
            get 
            {
                ProSurveyPointIterator pIterator = new ProSurveyPointIterator();
                List<ProSurveyPoint> proSurveyPointList = new List<ProSurveyPoint>(m_pPoints);
                pIterator.InitPoints(proSurveyPointList);
                return pIterator;
            }
        }

        /// <summary>
        /// The X value at the start of the centerline.
        /// </summary>
        public double StartX
        {
            // Fixed value; this PRO centerline stores no start, station, water or benchmark data.
            get { return Constants.NULL_DOUBLE; }
        }

        /// <summary>
        /// The Y value at the start of the centerline.
        /// </summary>
        public double StartY
        {
            get { return Constants.NULL_DOUBLE; }
        }

        /// <summary>
        /// The stationing value at the beginning of the centerline.
        /// </summary>
        public double Station
        {
            get { return Constants.NULL_DOUBLE; }
        }

        /// <summary>
        /// The alternative name/ code given to the profile.
        /// </summary>
        public string AltName
        {
            get { return ""; }
        }

        /// <summary>
        /// Information about the benchmark used to begin the profile.
        /// </summary>
        public IVerticalControl Benchmark
        {
            get { return null; }
        }

        /// <summary>
        /// Information about the gage record used to begin the profile.
        /// </summary>
        public IGage Gage
        {
            get { return null; }
        }

        /// <summary>
        /// User defined field.
        /// </summary>
        public string FieldBook
        {
            get { return ""; }
        }

        /// <summary>
        /// User defined field.
        /// </summary>
        public string PageNumber
        {
            get { return ""; }
        }

        /// <summary>
        /// The water level at the start of the survey.
        /// </summary>
        public double WaterSurfaceElevation
        {
            get { return Constants.NULL_DOUBLE; }
        }

        /// <summary>
        /// The time the water level was recorded.
        /// </summary>
        public DateTime WaterSurfaceTime
        {
            get { return Global.NullReplaceDate; }
        }

        /// <summary>
        /// User defined field.
        /// </summary>
        public DateTime SurveyDate
        {
            get { return m_dtSurveyDate; }
            set { m_dtSurveyDate = value; }
        }
		/// <summary>
		/// User defined field.
		/// </summary>
		public string Description
		{
			get { return ""; }
		}
    }
}
