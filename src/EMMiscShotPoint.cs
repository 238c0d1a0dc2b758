using System;
using System.Linq;

namespace SvyDrv
{
    /// <summary>
    /// This is the private implementation of the IMiscShotPoint interface.
    /// This implementation class is used to hold data for a misc shot
    /// from Ellis Mapper-formatted survey files.
    /// </summary>
    internal class EMMiscShotPoint : IMiscShotPoint
    {
    #region privateParameters
        /// <summary>
        /// This is the location of the misc shot.  This location is the 
        /// x,y,z coordinate where the data was recorded.
        /// </summary>
        private EMSurveyPoint m_pPoint;

        /// <summary>
        /// This is the description of the shot as recorded in the field book.
        /// </summary>
        private String m_strDescription;

        /// <summary>
        /// This is the vertical control point used in collecting the 
        /// data for this point.  This is a nullable attribute and 
        /// there exist surveys where each workd point is measured from
        /// a different benchmark.  The application may set this 
        /// analog to null when such a situation occurs.
        /// </summary>
        private IVerticalControl m_pBenchmark;

        /// <summary>
        /// This is the field book where details of this survey
        /// location are recorded.
        /// </summary>
        private String m_strFieldBook;

        /// <summary>
        /// This is the page number where details of this survey
        /// location are recorded.
        /// </summary>
        private String m_strPageNumber;

        /// <summary>
        /// This is the date the shot was surveyed.
        /// </summary>
        private DateTime m_dtSurveyTime;

        /// <summary>
        /// This is the gage where a datum/water surface elevation
        /// was recorded during this type of survey.
        /// </summary>
        private IGage m_pGage;
    #endregion


    #region publicMethods
        /// <summary>
        /// This is the constructor for this class.  This constructor
        /// just instantiates the member variables of this class.
        /// </summary>
        public EMMiscShotPoint()
        {
            // A point object always exists, so Point is never null even before SetPoint is called.
            m_pPoint = new EMSurveyPoint();        
            m_strDescription = String.Empty;
            // DateTime.MinValue marks a survey date that was never set.
            m_dtSurveyTime = DateTime.MinValue;        
        }//End EMMiscShotPoint()


        /// <summary>
        /// This is the destructor for this class.  This destructor
        /// cleans up allocated memory.
        /// </summary>
        ~EMMiscShotPoint()
        {
            m_pPoint = null;        
        }//End ~EMMiscShotPoint()


        /// <summary>
        /// This function sets the description (that which has been recorded
        /// in the field book).
        /// </summary>
        /// <param name="_strDescription"> This is a string the should descript the data recorded for this point.</param>
        public void SetDescription(String _strDescription)
        {
            m_strDescription = _strDescription;        
        }//End SetDescription()



        /// <summary>
        /// This function sets the 3-D or 2-D position of this location.
        /// </summary>
        /// <param name="_pPoint"> This is an EMSurveyPoint object.</param>
        public void SetPoint(EMSurveyPoint _pPoint)
        {
            // Stores a clone, so later changes to the caller's point do not reach this shot.
            m_pPoint = _pPoint.Clone();        
        }//End SetPoint()


        /// <summary>
        /// This function creates a deep copy of the current instance of this 
        /// object. This implementation's use of the term "deep" refers
        /// to the fact that clones of sub-containers are made as opposed
        /// copying the handle referencing those sub-containers.  Thus
        /// changes made to the clone (above and beyond changing variable
        /// values) will not affect the original object.
        /// </summary>
        /// <returns name="EMMiscShotPoint"> This method returns an EMMiscShotPoint object.</returns>
        public EMMiscShotPoint Clone()
        {
            EMMiscShotPoint pMiscShotPoint = new EMMiscShotPoint();
            // Benchmark and Gage are shared references, not clones, so the clone and the original
            // use the same objects.
            pMiscShotPoint.Benchmark = m_pBenchmark;
            pMiscShotPoint.FieldBook = m_strFieldBook;
            pMiscShotPoint.PageNumber = m_strPageNumber;
            pMiscShotPoint.SurveyDate = m_dtSurveyTime ;
            pMiscShotPoint.SetDescription(m_strDescription);
            pMiscShotPoint.Gage = m_pGage;
            // SetPoint clones again, so the copy gets its own point object separate from this one.
            pMiscShotPoint.SetPoint(m_pPoint.Clone());
            return pMiscShotPoint;       
        }//End Clone()
    #endregion


    #region publicParameter
        /// <summary>
        /// This is the threetuple that give the 3D coordinates (x = Easting, y = Northing,
        /// z = elevation/bottom) coordinates of this survey point and the id of this point.
        /// This value cannot be null or nothing.
        /// </summary>
        public ISurveyPoint Point
        {
            get { return m_pPoint; }        
        }//End Point


        /// <summary>
        /// This is a string that describes this survey point.  This string
        /// may be null or nothing.
        /// </summary>
        public String Description
        {
            get { return m_strDescription; }        
        }//End Description


        /// <summary>
        /// This is the vertical control point used in surveying this 
        /// data location.  This is a nullable variable and as such you
        /// should check for the validity of this variable before 
        /// calling any function tied to this variable.
        /// </summary>
        public IVerticalControl Benchmark
        {
            set { m_pBenchmark = value; }
            get { return m_pBenchmark; }
        }//End Benchmark


        /// <summary>
        /// This is the field book where details of this survey point
        /// are recorded.  This value may be null or nothing.
        /// </summary>
        public String FieldBook
        {
            set { m_strFieldBook = value;  }
            get { return m_strFieldBook; }
        }//End FieldBook


        /// <summary>
        /// This is page number where details of this survey point
        /// are recorded.  This value may be null or nothing.
        /// </summary>
        public String PageNumber
        {
            set { m_strPageNumber = value; }
            get { return m_strPageNumber; }
        }//End PageNumber


        /// <summary>
        /// This is the date that the data point was surveyed. This 
        /// value may be null or nothing.
        /// </summary>
        public DateTime SurveyDate
        {
            set { m_dtSurveyTime = value; }
            get { return m_dtSurveyTime; }
        }//End SurveyDate

        
        /// <summary>
        /// This is the gage where a datum/water surface was reported. This
        /// value may be null or nothing. If the gage is null/nothing use
        /// the WaterSurfaceElevation and/or WaterSurfaceTime methods.
        /// </summary>
        public IGage Gage
        {
            set { m_pGage = value; }
            get { return m_pGage; }
        }//End Gage
        

        /// <summary>
        /// This is the water surface elevation reported at this point.  Do not
        /// use this value unless the Gage is null/nothing.  This typically occurs
        /// when data from multiple gages are used to estimate the datum/water surface
        /// elevation.
        /// </summary>
        public Double WaterSurfaceElevation
        {
            get 
            {
                // With no gage, Global.NullReplaceDouble is returned as the missing-value marker.
                // Callers should compare against it rather than use the value.
                if (m_pGage == null)
                { return Global.NullReplaceDouble; }
                // Read through the gage each time, so a later change to the gage's water surface
                // shows up here.
                return m_pGage.WaterSurfaceElevation;            
            
            }//End if The gage is nothing/null; else it is not.
        }//End WaterSurfaceElevation


        /// <summary>
        /// This time when the water surface reported for this 
        /// survey gage was recorded.  Do not use this value unless
        /// Gage is null/nothing.  This typically occurs
        /// when data from multiple gages are used to estimate the datum/water surface
        /// elevation.
        /// </summary>
        public DateTime WaterSurfaceTime
        {
            get
            {
                // With no gage, a fixed fallback date is returned instead of DateTime.MinValue.
                // Callers must treat it as "no time recorded".
                if (m_pGage == null)
                { return Global.NullReplaceDate;  }
                return m_pGage.MeasurementDate;
            }//End if the gage is nothing/null; else it is not.
        }//End WaterSurfaceTime
    #endregion
    }//End EMMiscShotPoint
}//End Namespace SvyDrv
