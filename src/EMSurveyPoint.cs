/*
 * Represents one surveyed point with coordinates, a vertical adjustment, a code and its
 * description, the tag text, station and offsets, and four optional pipeline readings. A new point
 * holds null markers from Constants until Initialize fills it. Initialize_Pipeline stores the
 * pipeline readings and then delegates to Initialize. Z is read with the adjustment already added,
 * and missing pipeline readings read as Constants.NULL_DOUBLE. Clone rebuilds a point from the raw
 * fields through Initialize_Pipeline.
 */
using System;
using System.Text.RegularExpressions;

namespace SvyDrv
{
    class EMSurveyPoint: ISurveyPoint
    {
        #region Member Variables
        private int m_lId;
        private double m_dX;
        private double m_dY;
        private double m_dZ;
        private double m_dVerticalAdjustment;
        private String m_strCode = "";
        private String m_strPointTag = "";
        private String m_strCodeDescription = "";

        private double m_dStation;
        private double m_dLateralOffset;
        private double m_dBaselineOffset;

        // Pipeline Section
        private double? m_dDepthWaterOver;
        private double? m_dDepthMudOver;
        private double? m_dDepthPipeline;
        private double? m_dWaterGroundSurfaceElevation;
        #endregion

        #region Constructors
        public EMSurveyPoint()
        {
            // LateralOffset is not set here and starts at 0. The adjustment starts at 0, so Z adds
            // nothing to the raw value.
            m_lId   = Constants.NULL_LONG;
            m_dX    = Constants.NULL_DOUBLE;
            m_dY    = Constants.NULL_DOUBLE;
            m_dZ    = Constants.NULL_DOUBLE;
            m_strCode = String.Empty;
            m_strCodeDescription = String.Empty;
            m_dVerticalAdjustment = 0.0;

            // Support for returning station and offset for the point
            m_dStation = Constants.NULL_DOUBLE;
            m_dBaselineOffset = Constants.NULL_DOUBLE;
           
        }

        /// <summary>
        /// Initialize never touches the pipeline fields, so setting them first is harmless. Both
        /// methods always return true.
        /// </summary>
        public bool Initialize_Pipeline(String _strId, double _dX, double _dY, double _dZ, double _dAdjustment, String _strCode,
            String _strCodeDescription, double? _dDepthWaterOver, double? _dDepthMudOver, double? _dDepthPipeline, double? _dWaterGroundSurfaceElevation,
            double _dStation = Constants.NULL_DOUBLE, double _dBaselineOffset = Constants.NULL_DOUBLE) 
        {
            m_dDepthWaterOver = _dDepthWaterOver;
            m_dDepthMudOver = _dDepthMudOver;
            m_dDepthPipeline = _dDepthPipeline;
            m_dWaterGroundSurfaceElevation = _dWaterGroundSurfaceElevation;

            this.Initialize(_strId, _dX, _dY, _dZ, _dAdjustment, _strCode, _strCodeDescription, _dStation, _dBaselineOffset);

            return true;
        }

        public bool Initialize(String _strId, double _dX, double _dY, double _dZ, double _dAdjustment, String _strCode, 
            String _strCodeDescription, double _dStation = Constants.NULL_DOUBLE, double _dBaselineOffset = Constants.NULL_DOUBLE)
        {

            m_dX    = _dX;
            m_dY    = _dY;
            m_dZ    = _dZ;
            m_dVerticalAdjustment = _dAdjustment;
            m_strCode = _strCode;
            m_strCodeDescription = _strCodeDescription;

            // A tag made only of digits, with at most nine characters, becomes the numeric Id,
            // which keeps Int32.Parse within range. Any other tag gives Id 0: "00123" gives 123,
            // while "12A" and "1234567890" give 0. A null tag throws from Regex.IsMatch.
            if (Regex.IsMatch(_strId, @"^\d+$") && _strId.Length < 10)
            {
                m_lId = Int32.Parse(_strId);
            }
            else
            {
                m_lId = 0;
            }

            m_strPointTag = _strId;
          
            m_dStation = _dStation;
            m_dBaselineOffset = _dBaselineOffset;

            return true;
        }

         
        /// <summary>
        /// Pipeline survey value of water depth over pipeline at a point.
        /// </summary>
        public double DepthWaterOver
        {
            get
            {
                // Each pipeline getter reports a missing reading as Constants.NULL_DOUBLE, so
                // callers compare against that marker rather than check for null.
                if (!m_dDepthWaterOver.HasValue)
                    return Constants.NULL_DOUBLE;

                return m_dDepthWaterOver.Value;
            }
        }

        /// <summary>
        /// Pipeline survey value of mud depth overpipeline at this point.
        /// </summary>
        public double DepthMudOver
        {
            get
            {
                if (!m_dDepthMudOver.HasValue)
                    return Constants.NULL_DOUBLE;

                return m_dDepthMudOver.Value;
            }
        }

        /// <summary>
        /// Pipeline survey value of mud depth under the pipeline at this point.
        /// </summary>
        public double DepthPipeline
        {
            get
            {
                if (!m_dDepthPipeline.HasValue)
                    return Constants.NULL_DOUBLE;

                return m_dDepthPipeline.Value;
            }
        }

        
        /// <summary>
        /// Survey value of water vertical datum elevation to the mud surface at this point. 
        /// </summary>
        public double WaterGroundSurfaceElevation
        {
            get
            {
                if (!m_dWaterGroundSurfaceElevation.HasValue)
                    return Constants.NULL_DOUBLE;

                return m_dWaterGroundSurfaceElevation.Value;
            }
        }
        /// <summary>
        /// Offset measured at GPP
        /// </summary>
        public double BaselineOffset
        {
            get { return m_dBaselineOffset; }
            set { m_dBaselineOffset = value; }
        }
        #endregion

        #region ISurveyPoint

        public string Code
        {
            get 
            {
                return m_strCode;
            }
        }

        public string CodeDescription
        {
            get 
            {  
                return m_strCodeDescription;
            }
        }

        public double Station
        {
            get 
            {  
                return m_dStation;
            }
            set
	        {
                m_dStation = value;   
	        }
        }

        public double LateralOffset
        {
            get 
            {  
                // LateralOffset is neither set by Initialize nor copied by Clone, so it reads 0
                // until assigned.
                return m_dLateralOffset;
            }
            set
	        {
                m_dLateralOffset = value;   
	        }
        }

        public double VerticalAdjustment
        {
            get
            {
                return m_dVerticalAdjustment;
            }
        }
       
        public double X
        {
            get { return m_dX; }
        }

        public double Y
        {
            get { return m_dY; }
        }

        public double Z
        {
            // A raw Z of 100.0 with an adjustment of -0.25 reads 99.75. When Z was never set, the
            // adjustment is added to the NULL_DOUBLE marker as well.
            get { return m_dZ + m_dVerticalAdjustment; }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Raw Z and the adjustment are passed separately, so the copy's Z equals the original's
        /// instead of counting the adjustment twice.
        /// </summary>
        public EMSurveyPoint Clone()
        {
            EMSurveyPoint pPoint = new EMSurveyPoint();            
            pPoint.Initialize_Pipeline(m_strPointTag, m_dX, m_dY, m_dZ, m_dVerticalAdjustment, m_strCode, m_strCodeDescription, m_dDepthWaterOver, m_dDepthMudOver, m_dDepthPipeline, m_dWaterGroundSurfaceElevation, m_dStation, m_dBaselineOffset);
            return pPoint;
        }

        public String PointTag
        {
            get {return m_strPointTag;}
        }

        /// <summary>
        /// Id is 0 for any tag that is not a short run of digits, while PointTag keeps the full
        /// text.
        /// </summary>
        public int Id
        {
            get { return m_lId; }
        }
        #endregion
    }
}
