using System;
using System.Collections.Generic;


namespace SvyDrv
{
    /// <summary>
    /// This is the private implementation of the ICrossSection interface.
    /// This implementation class is used to hold data for one cross-section/
    /// range from Ellis Mapper-formatted survey files.
    /// </summary>
    internal class EMCrossSection : ICrossSection
    {
        #region privateParameters
        /// <summary>
        /// This is the collection of survey points surveyed in this cross
        /// section.  This collection does not need to be in any particular order as
        /// it is sorted on retrieval by1) sorting offsets in ascending order and 
        /// 2) computing lateral offsets in this container's GetNext and GetItem
        /// methods.
        /// </summary>
        private List<EMSurveyPoint> m_pPoints;

       /// <summary>
       /// This is the date the range was surveyed.
       /// </summary>
       private System.DateTime m_dtSurveyDate;

       /// <summary>
       /// This is the easting of the point where the baseline/survey line intersects the
       /// the left-overbank (top panel) end/start of the range.
       /// </summary>
       private Double m_dStartX;

       /// <summary>
       /// This is the northing of the point where the baseline/survey line intersects the
       /// the left-overbank (top panel) end/start of the range.
       /// </summary>
       private Double m_dStartY;

       /// <summary>
       /// This is the easting of the point where the right-overbank (top panel) end/stop of
       /// the range.
       /// </summary>
       private Double m_dStopX;

       /// <summary>
       /// This is the northing of the point where the right-overbank (top panel) end/stop
       /// of the range.
       /// </summary>
       private Double m_dStopY;

       /// <summary>
       /// This is the station value of the range.  Note that the station value is 
       /// NOT the range name.  Refer to member variable m_strAltName for the range name.
       /// </summary>
       private Double m_dStation;

       /// <summary>
       /// This is the alternate name used to identity the current range/cross_section.  This
       /// is typically the name recorded in the data book.
       /// </summary>
       private String m_strAltName;

       /// <summary>
       /// This is the benchmark used to compute the elevations for points surveyed
       /// in this cross-section.  With some surveys this may be null or nothing.
       /// </summary>
       private IVerticalControl m_pBenchmark;

       /// <summary>
       /// This is the gage used to compute the elevations for points surveyed in this
       /// cross-section.  With some surveys this may be null or nothing.
       /// </summary>
       private IGage m_pGage;

       /// <summary>
       /// This is the water surface elevation (as recorded in the data book - also called
       /// the "preferred" water surface elevation).
       /// </summary>
       private Double m_dWaterSurfaceElevation;

       /// <summary>
       /// This is the time that water surface elevation at the current range was recorded.
       /// </summary>
       private DateTime m_dtWaterSurfaceTime;

       /// <summary>
       /// This is the field book where details of this cross-section are recorded.
       /// </summary>
       private String m_strFieldBook;

       /// <summary>
       /// This is the page number in the field book where details of this cross-section
       /// are recorded.
       /// </summary>
       private String m_strPageNumber;

       /// <summary>
       /// Is text, possibly made by the person supervising the survey, describing the type of
       /// dam being surveyed or anything else pertinent to this cross-section.
       /// </summary>
       private String m_strDescription;

       /// <summary>
       /// This is the range name, if it is different than what was recorded in the 
       /// book or the station (i.e. "SR" - Sabine River, or "BR" - Brazos River).
       /// </summary>
       private String m_strRangeName;

       /// <summary>
       /// This flag is set to true when the client has elected to set the preferred 
       /// water surface elevation and/or the water surface collection time.
       /// </summary>
       private Boolean m_bSuppressGageFlag;

       /// <summary>
       /// This is the northing of the point where the baseline and cross_section
       /// (if the two were extended and intersected).
       /// </summary>
       private Double m_dBaselineIntersectX;

       /// <summary>
       /// This is the easting of the point where the baseline and cross_section
       /// (if the two were extended and intersected).
       /// </summary>
       private Double m_dBaselineIntersectY;

       /// <summary>
       /// This is the grid angle (in degrees) computed at construction of this instance of this class.
       /// </summary>
       private Double m_dGridAzimuth;

       /// <summary>
       /// This is the monitor that reports errors encountered by this instance of this class.
       /// </summary>
       private IMonitor m_pMonitor;
       #endregion


       #region publicMethods
       /// <summary>
       /// This is the constructor for this class.  This constructor initializes the class's
       /// internal data structures, and stores the parameters for the cross_section 
       /// </summary>
       /// <param name="_dStartX"> This is the easting of the left-overbank edge end of the cross-section.</param>
       /// <param name="_dStartY"> This is the northing of the left-overbank edge end of the cross-section.</param>
       /// <param name="_dStopX"> This is the easting of the right-overbank edge end of the cross-section.</param>
       /// <param name="_dStopY"> This is the Northing of the right-overbank edge end of the cross-section.</param>
       /// <param name="_dtSurveyDate"> This is the date/time that the range was surveyed.</param>
       /// <param name="_dStation"> This is the station value of the range.</param>
       /// <param name="_strAltName"> This is the alternate name that was used to survey the range (and may also be recorded in the field book).</param>
       public EMCrossSection(Double _dStartX, Double _dStartY, Double _dStopX, Double _dStopY, DateTime _dtSurveyDate, Double _dStation, String _strAltName)
       {
           // The water surface and baseline intercept fields start at the missing-value marker,
           // as in the other constructor.
           m_pPoints = new List<EMSurveyPoint>();
           m_dWaterSurfaceElevation = Global.NullReplaceDouble;
           m_dBaselineIntersectX = Global.NullReplaceDouble;
           m_dBaselineIntersectY = Global.NullReplaceDouble;
           m_dStartX = _dStartX;
           m_dStartY = _dStartY;
           m_dStopX = _dStopX;
           m_dStopY = _dStopY;
           m_dtSurveyDate = _dtSurveyDate;
           m_dStation = _dStation;
           m_strAltName = _strAltName;

           //This should be computed here.
           m_dGridAzimuth = SurveyUtilities.GridAzimuth(_dStartX, _dStartY, _dStopX, _dStopY);
           m_dGridAzimuth = Math.Round(m_dGridAzimuth, 3);
       }//End EMCrossSection()


       /// <summary>
       /// This function sets the monitor that collects and reports errors encountered
       /// by instances of this class.
       /// </summary>
       /// <param name="_pMonitor">This is the survey's monitor that collects and reports details about problems encountered during staging and parsing of survey files.</param>
       public void SetMonitor(IMonitor _pMonitor){ m_pMonitor = _pMonitor; }//End SetMonitor()


       /// <summary>
       /// This function adds a point to the EMCrossSection instance.  Though
       /// EM files are typically ordered from left-overbank, to left-downstream bank
       /// to overbank, this class handles them regardless of order.
       /// </summary>
       /// <param name="_pPointIn"> A point to add to the cross-section's collection of surveyed points.</param>
       public void AddPoint(EMSurveyPoint _pPointIn)
       {
               //Test for 9999999 points, which is the default/uninitialized value.
               if (
                   _pPointIn.Id != Constants.NULL_LONG && 
                   _pPointIn.X != Global.NullReplaceDouble &&
                   _pPointIn.Y != Global.NullReplaceDouble &&
                   _pPointIn.Z != Global.NullReplaceDouble)
                {
                    //Make a clone/copy of the survey point.  This also gives this cross-section control over
                    //memory management.
                    EMSurveyPoint pPoint = _pPointIn.Clone();

                    //Add the point
                    m_pPoints.Add(pPoint);
                }//If its data is not default
       }//End AddPoint()
       #endregion


       #region privateMethods
       /// <summary>
       /// This is the constructor for this class.  This constructor
       /// instantiates the essential variables in this object - namely
       /// variables used to track data. Note the other constructor
       /// does more work.
       /// </summary>
       public EMCrossSection()
       {
           m_pPoints = new List<EMSurveyPoint>();
           m_dtSurveyDate = DateTime.MinValue;
           // The missing-value marker in every field lets callers tell unset values from real
           // zeros.
           m_dWaterSurfaceElevation = Global.NullReplaceDouble;
           m_bSuppressGageFlag = false;
           m_dBaselineIntersectX = Global.NullReplaceDouble;
           m_dBaselineIntersectY = Global.NullReplaceDouble;
           m_dGridAzimuth = Global.NullReplaceDouble;
           m_dStartX = Global.NullReplaceDouble;
           m_dStartY = Global.NullReplaceDouble;
           m_dStopX = Global.NullReplaceDouble;
           m_dStopY = Global.NullReplaceDouble;
       }//EMCrossSection()


       /// <summary>
       /// This is the destructor for this class. It free memory variables
       /// in this class.
       /// </summary>
        ~EMCrossSection()
       {
           m_pPoints = null;
       }//~emCrossSection()
       #endregion


       #region publicParameters
       /// <summary>
       /// This is the altername name of the range, and in LM830 data
       /// files it is the range name.  For some EM surveys
       /// files, this value is different than the station of 
       /// the range.  This value may be null or nothing.
       /// </summary>
       public String AltName
       {
           set { m_strAltName = value;  }
           get { return m_strAltName; }
       }//End AltName
        

       /// <summary>
       /// This is the benchmark used in the surveying the cross section.  
       /// Rather than company BM to water, this would actually be the 
       /// BM to bottom BM you shoot to get elevations.  This may
       /// be null or nothing.
       /// </summary>
       public IVerticalControl Benchmark
       {
           set { m_pBenchmark = value; }
           get { return m_pBenchmark; }
       }//End Benchmark


       /// <summary>
       /// This is the grid azimuth of the cross-section, computed from its start
       /// and stop coordinates and rounded to three decimal places.
       /// </summary>
       public Double GridAzimuth
       {
           get{ return m_dGridAzimuth; }
       }//End GridAzimuth


        /// <summary>
       /// This is the geodetic azimuth, which does not have a counterpart based on French implmenting
       /// characteristics.  Refer to grid azimuth.  This value may be Globals.NuLL because
       /// it may NOT exist  because of the layout of the data in the survey
       /// file.
       /// </summary>
       public Double GeodeticAzimuth
       {
           get { return Global.NullReplaceDouble; }
       }//End GeodeticAzimuth


       /// <summary>
       /// This is the easting of the point where the line of regression of this cross-section intersects
       /// the center line of the baseline. For surveys using the French implementation this is typically
       /// Global.Null because of internal characteristics of how the survey were implemented.
       /// </summary>
       public Double BaselineIntersectX
       {
           get { return m_dBaselineIntersectX; }
           set {m_dBaselineIntersectX = value; }
       }//End

       
       /// <summary>
       /// This is the northing of the point where the line of regression of this cross-section intersects
       /// the center line of the baseline. For surveys using the French implementation this is typically
       /// Global.Null because of internal characteristics of how the survey were implemented.
       /// </summary>
       public Double BaselineIntersectY
       {
           get { return m_dBaselineIntersectY; }
           set { m_dBaselineIntersectY = value; }
       }//End


       /// <summary>
       /// This is the free form description of the earliest point being 
       /// viewed at the range.  Refer to field book.  This value may be 
       /// null/nothing.
       /// </summary>
       public String Description
       {
           // Trims on set; null is kept as null.
           set { m_strDescription = (value == null) ? null : value.Trim(); }
            get { return m_strDescription; }
        }//End Description


       /// <summary>
       /// This is the field book containing details/notes made at the range
       /// during staging of the survey and/or the survey itself.  The book
       /// may be abbreviated Latex (for LATEX) if the features of the range
       /// are coded and the code words must be looked up in the company's
       /// code diciontary.
       /// </summary>
       public String FieldBook
        {
            set { m_strFieldBook = value; }
            get { return m_strFieldBook; }
        }//End FieldBook


       /// <summary>
       /// This is the page number within the field book containing details of
       /// the survey at this range/cross-section.
       /// </summary>
        public String PageNumber
        {
            set { m_strPageNumber = value; }
            get { return m_strPageNumber; }
        }//End PageNumber


       /// <summary>
       /// This is the survey gage.  In many EM format files the water surface
       /// elevation is always defaulted to 0.0001.  In this instance the gage
       /// and/or the preferred water surface elevation should be used to compute
       /// the water surface elevation for this cross-section.  Refer to the
       /// gage implementation to access the water surface elevations on individual
       /// gages.  This value may be null or nothing.
       /// </summary>
       public IGage Gage
        {
           set { m_pGage = value; }
            get 
            {
                //If this has been initialized for us to access preferred values, reading from the gage's value
                //will not yield the right result.
                if (m_bSuppressGageFlag)
                { return null; }

                return m_pGage; 
            }
        }//End Gage


       /// <summary>
       /// This is a three-tuple that stores the easting, northing, elevation and survey code for
       /// every survey point staged in this cross-section.  Note that points are sorted on
       /// station value.  This is the collection of points that should be iterated over
       /// when you want to get all of the survey points for the cross-section.
       /// </summary>
       public ISurveyPointIterator Points
        {
            get
            {
                // A fresh iterator each read. It computes station and lateral offset from the
                // current endpoints and writes them into the stored points.
                return new EMSurveyPointIterator(m_pPoints, m_dStartX, m_dStartY, m_dStopX, m_dStopY);
            }//End Points
        }//End Points


       /// <summary>
       /// This is the name of the survey range as required by the French implementation.
       /// This value may be null or nothing.  Normally, this string is used to
       /// give the range name when a different name than the station is used to name
       /// the survey range.
       /// </summary>
       public String RangeName
        {
            set { m_strRangeName = value; }
            get { return m_strRangeName; }
        }//End RangeName


       /// <summary>
       /// This is the easting of the point on the left-overbank end of the cross-section
       /// where the baseline and the cross-section intersect.
       /// </summary>
       public Double StartX
        {
           // Each endpoint setter recomputes the azimuth, so the value is correct only after all
           // four endpoints are set. Before then, unset endpoints still hold the missing marker.
           set { m_dStartX = value;
               m_dGridAzimuth = SurveyUtilities.GridAzimuth(m_dStartX, m_dStartY, m_dStopX, m_dStopY);
               m_dGridAzimuth = Math.Round(m_dGridAzimuth, 3);
           }
           get { return m_dStartX; }
        }//End StartX


       /// <summary>
       /// This is the northing of the point on the left-overbank end of the cross-section
       /// where the baseline and the cross-section intersect.
       /// </summary>
       public Double StartY
        {
            set { m_dStartY = value;
            m_dGridAzimuth = SurveyUtilities.GridAzimuth(m_dStartX, m_dStartY, m_dStopX, m_dStopY);
            m_dGridAzimuth = Math.Round(m_dGridAzimuth, 3);
            }
           get { return m_dStartY ; }
        }//End StartY


       /// <summary>
       /// This is the station value of the range.
       /// </summary>
       public Double Station
        {
           // Station does not affect the azimuth. The recompute here gives the same result as
           // before.
           set { m_dStation = value;
           m_dGridAzimuth = SurveyUtilities.GridAzimuth(m_dStartX, m_dStartY, m_dStopX, m_dStopY);
           m_dGridAzimuth = Math.Round(m_dGridAzimuth, 3);
           }
           get { return m_dStation; }
        }//End Station


       /// <summary>
       /// This is the easting of the point on the right-overbank end of the cross-section
       /// where the cross-section ends.
       /// </summary>
       public Double StopX
        {
            set { m_dStopX = value;
            m_dGridAzimuth = SurveyUtilities.GridAzimuth(m_dStartX, m_dStartY, m_dStopX, m_dStopY);
            m_dGridAzimuth = Math.Round(m_dGridAzimuth, 3);
            }
           get { return m_dStopX; }
        }//End StopX


       /// <summary>
       /// This is the northing of the point on the right-overbank end of the cross-section
       /// where the cross-section ends.
       /// </summary>
       public Double StopY
        {
            set { m_dStopY = value;
            m_dGridAzimuth = SurveyUtilities.GridAzimuth(m_dStartX, m_dStartY, m_dStopX, m_dStopY);
            m_dGridAzimuth = Math.Round(m_dGridAzimuth, 3);
            }
           get { return m_dStopY; }
        }//End StopY


       /// <summary>
       /// This is the date/time that the cross-section was surveyed.
       /// </summary>
       public DateTime SurveyDate
        {
            set { m_dtSurveyDate = value; }
           get { return m_dtSurveyDate; }
        }//End SurveyDate


       /// <summary>
       /// This is the preferred water surface elevation (as meased by the data collection crew usually using 
       /// either local gages, surveyed points or some transfer to a bridge/pier).  If this value
       /// has been initialized using this memory variable, it will have been initialized and hence 
       /// the "Gage" version of the water surface elevation is not "preferred", but instead this variable
       /// will be invoked.  If this variable has not been initialized the Gage is preferred because it will
       /// defer water survey elevation collection through that instance of the gage.
       /// </summary>
       public Double WaterSurfaceElevation
        {
            // Setting either the preferred WSE or the time turns on the suppress flag for both.
            // The other one then returns its own field, which may be unset.
            set { m_bSuppressGageFlag = true;
                m_dWaterSurfaceElevation = value; 
            }
            get
            {
                //If this has been initialized for us to access the preferred values, a null gage can be expected.
                if (m_bSuppressGageFlag)
                { return m_dWaterSurfaceElevation; }

                // Only when the gage is not suppressed: the value comes from the gage, or the
                // missing marker if there is none.
                if (m_pGage != null)
                { return m_pGage.WaterSurfaceElevation; }
                else
                { return Global.NullReplaceDouble; }
        }//End get
  }//End WaterSurfaceElevation


    /// <summary>
    /// This is the time that the water surface elevation was recorded (as measured by the data collection
    /// crew usually local gages that are staged in the water or through an appropriate transfer point to 
    /// staged gages).  If this value has been initialized using this memory variables, it will have been initialized and hence
    /// the "Gage" version of the water survey elevation time is not "preffered", but this variable will be 
    /// invoked.  If this variable has not been initialized, the Gage time is preferred because it will 
    /// defer elevation collection through that instance of the gage.
    /// </summary>
    public DateTime WaterSurfaceTime
       {
          set { m_bSuppressGageFlag = true;
            m_dtWaterSurfaceTime = value; 
        }
        get
        {
            //If this has been initialized for us to access the preferred values, a null gage can be expected.
            if (m_bSuppressGageFlag)
            { return m_dtWaterSurfaceTime; }
                
            if (m_pGage != null)
            { return m_pGage.MeasurementDate; }
            else
            { return Global.NullReplaceDate; }            
        }//End get
       } //End WaterSurfaceTime


       #endregion
    }//End class EMCrossSection
}//End Namespace SvyDrv
