/*
 * Stores the fields of one gage: name, code, position, water surface elevation, its local mean sea
 * level and mean lower low water references, measurement date, field book reference, a description
 * and a linked vertical control. Numeric fields start at Constants.NULL_DOUBLE and the date at
 * Global.NullReplaceDate as unset markers, so readers must test for those values rather than for
 * zero. The description is built up through AddDescription, read back as one string, and started
 * over by ClearDescription.
 */
using System;
using System.Text;
using SvyDrv;

namespace SvyDrv
{
    class EMGage : 
        IGage
    {
        private string m_strName;
        private double m_dWaterSurfaceElevation;
        private string m_strCode;
        private double m_dLocalMeanSeaLevelReference;
        private double m_dMeanLowerLowWaterReference;
        private DateTime m_dtMDate;
        /// <summary>
        /// Easting is kept in m_dX and northing in m_dY, and the properties below map them that way
        /// round.
        /// </summary>
        private double m_dX;
        private double m_dY;
        /// <summary>
        /// FieldBook, PageNumber and the benchmark are not set by the constructor and stay null
        /// until assigned.
        /// </summary>
        private string m_strFieldBook;
        private string m_strPageNumber;
        private StringBuilder m_sbDescription;
        private IVerticalControl m_pBenchmark;

        /**
         * Constructor.
         * */
        public EMGage()
        {
            m_dWaterSurfaceElevation = Constants.NULL_DOUBLE;
            m_dLocalMeanSeaLevelReference = Constants.NULL_DOUBLE;
            m_dMeanLowerLowWaterReference = Constants.NULL_DOUBLE;            
            m_dX = Constants.NULL_DOUBLE;
            m_dY = Constants.NULL_DOUBLE;
            m_strCode = string.Empty;
            m_dtMDate = Global.NullReplaceDate;
            m_strName = string.Empty;
            m_sbDescription = new StringBuilder();
        }//end constructor.
               
        public double WaterSurfaceElevation
        {
            get 
            { 
                return m_dWaterSurfaceElevation;
            }
            set
            {
                m_dWaterSurfaceElevation = value;
            }
        }

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }
        public double Northing
        {
            get
            {
                return m_dY;
            }
            set
            {
                m_dY = value;
            }
        }

        public double Easting
        {
            get
            {
                return m_dX;
            }
            set
            {
                m_dX = value;
            }
        }

        public string Code
        {
            get
            {
                return m_strCode;
            }
            set
            {
                m_strCode = value;
            }
        }

        public DateTime MeasurementDate
        {
            get
            {
                return m_dtMDate;
            }
            set
            {
                m_dtMDate = value;
            }
        }

        public double LocalMeanSeaLevelReference
        {
            get
            {
                return m_dLocalMeanSeaLevelReference;
            }
            set
            {
                m_dLocalMeanSeaLevelReference = value;
            }
        }

        public double MeanLowerLowWaterReference
        {
            get
            {
                return m_dMeanLowerLowWaterReference;
            }
            set
            {
                m_dMeanLowerLowWaterReference = value;
            }
        }

        /// <summary>
        /// Read-only; the text is the appended pieces joined in the order AddDescription received
        /// them, with no separator between them.
        /// </summary>
        public string Description
        {
            get
            {
                return m_sbDescription.ToString();
            }
        }

        public string FieldBook
        {
            get { return m_strFieldBook; }
            set { m_strFieldBook = value; }
        }

        public string PageNumber
        {
            get { return m_strPageNumber; }
            set { m_strPageNumber = value; }
        }
        

        public IVerticalControl Benchmark
        {
            get { return m_pBenchmark; }
            set { m_pBenchmark = value; }
        }

        /// <summary>
        /// Appends the text as is, so callers add any spacing or line breaks themselves;
        /// AddDescription("A") then AddDescription("B") gives "AB".
        /// </summary>
        public void AddDescription(string _s)
        { 
            m_sbDescription.Append(_s);
        }

        /// <summary>
        /// Replaces the builder with a new empty one, so Description returns an empty string
        /// afterwards.
        /// </summary>
        public void ClearDescription()
        {
            m_sbDescription = null;
            m_sbDescription = new StringBuilder();
        }

        
    }
}
