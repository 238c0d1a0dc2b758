/*
 * Models one profile line of survey points together with its start coordinates, station,
 * benchmark, gage and water surface. Points are added with AddPoint. BuildStationing then hands a
 * baseline and this profile to a StationCalculator and writes the computed station back into each
 * point. The water surface and its time come from the attached gage until either is set by hand;
 * after that the manual values win and Gage reads as null.
 */
using System;
using System.Collections.Generic;

namespace SvyDrv
{
	internal class EMProfileCenterline:IProfileCenterline
	{

		private const string m_strModuleFileName ="E:\\development\\Source\\SurveyDrivers\\EMProfileCenterline.cls";

        private IVerticalControl m_pBenchmark;
        private IGage m_pGage;
		private Double m_dWaterSurfaceElevation;
		private string m_strFieldBook;
		private string m_strPageNumber;
        private List<EMSurveyPoint> m_pPoints;

		private DateTime m_dtSurveyDate;
		private string m_strDescription;
		private Double m_dStartX;
		private Double m_dStartY;
        private Double m_dStation;

		private string m_strAltName;
        private StationCalculator m_pStationing;
        bool m_bSuppressGageFlag;

        private String m_strSubmissionType;

        /// <summary>
        /// A new profile has no points, a survey date of Global.NullReplaceDate and no alternate
        /// name, and it takes water surface data from its gage.
        /// </summary>
        public EMProfileCenterline()
        {
            m_pPoints = new System.Collections.Generic.List<EMSurveyPoint>();
            m_dtSurveyDate = Global.NullReplaceDate;
            m_bSuppressGageFlag  = false;
            
            m_strAltName  = "";
            m_strSubmissionType = "";
        }

        /// <summary>
        /// Resets the water surface to Constants.SURVEY_INVALID_DATA but leaves the gage flag
        /// alone, so the gage still supplies the value until a setter is used.
        /// </summary>
        public void Initialize( Double _dX, Double _dY, Double _dStation, String _strName )
        {
            m_dStartX = _dX;
            m_dStartY = _dY;
            m_dStation = _dStation;
            m_strAltName = _strName;
            m_dWaterSurfaceElevation = Constants.SURVEY_INVALID_DATA;
        }

        /// <summary>
        /// With no points it returns before building a calculator, leaving the stations untouched.
        /// </summary>
        public void BuildStationing( ITraverse _bline )
        {
            if( m_pPoints.Count == 0 )
            {
                return;
            }

            // First instantiate the Calculator
            m_pStationing = new StationCalculator();

            // Setup the baseline
            m_pStationing.Baseline = _bline;

            // Set the profile
            m_pStationing.Profile = this;

            // Do the computations
            m_pStationing.BuildStationing();

            // Now loop through the points and set the calculated station
            for( int i = 0 ; i < m_pPoints.Count; i++ )
            {
                // Station i from the calculator is paired with the point at index i, so stations
                // are assigned in the order the points were added.
                EMSurveyPoint pPoint = m_pPoints[i];
                pPoint.Station = m_pStationing.GetStation(i);
                m_pPoints[i] = pPoint;
            }
        }

        ~EMProfileCenterline()
        {
            m_pPoints = null;
        }

		public void AddPoint( EMSurveyPoint _pPoint )
		{
            m_pPoints.Add(_pPoint);
		}

		public ISurveyPointIterator Points
		{
			get
			{
				EMSurveyPointIterator pIterator = new EMSurveyPointIterator( m_pPoints );
				return pIterator;
			}
		}
        
        public String SubmissionType
        {
            get
            {
                return m_strSubmissionType;
            }
            set
            {
                m_strSubmissionType = value;
            }
        }

		public Double StartX
		{
			get
			{
				return m_dStartX;
			}
		}
		
		public Double StartY
		{
			get
			{
				return m_dStartY;
			}
		}

        public Double Station
        {
            get
            {
                return m_dStation;
            }
        }

        public string AltName
		{
			get
			{
				return m_strAltName;
			}
		}

		public IVerticalControl Benchmark
		{
			get
			{
				return m_pBenchmark;
			}
            set
            {
                m_pBenchmark = value;
            }
		}
		
		/// <summary>
		/// Returns null while manual water surface data is in force, even if a gage was assigned.
		/// </summary>
		public IGage Gage
		{
			get
			{
				if( m_bSuppressGageFlag )
				{
					return null;
				}
				else
				{
					return m_pGage;
				}
			}
            set
            {
                m_pGage = value;
            }
		}
		
		public string FieldBook
		{
			get
			{
				return m_strFieldBook;
			}
			set
			{
				m_strFieldBook = value;
			}
		}
		
		public string PageNumber
		{
			get
			{
				return m_strPageNumber;
			}
			set
			{
				m_strPageNumber = value;
			}
		}
		
		public Double WaterSurfaceElevation
		{
			get
			{
                if( m_bSuppressGageFlag ) // use manually entered 
                {
                    return m_dWaterSurfaceElevation;
                }
                else
                {
                    // With no manual data and no gage the result is Constants.NULL_DOUBLE, not the
                    // value stored by Initialize.
                    if( m_pGage != null )  //if no gage, use manually entered 
                    {
                        return m_pGage.WaterSurfaceElevation;
                    }
                    else
                    {
                        return Constants.NULL_DOUBLE;
                    }
                }
			}
            // Setting any value, including the invalid marker, switches to manual data; nothing
            // shown here switches back.
            set
            {
                m_bSuppressGageFlag = true;
                m_dWaterSurfaceElevation = value;
            }
		}
		
		public DateTime WaterSurfaceTime
		{
			get
			{
                if (m_bSuppressGageFlag)
                {
                    return m_dtSurveyDate;
                }
                else
                {
                    if( m_pGage != null )
                    {
                        return m_pGage.MeasurementDate;
                    }
                    else
                    {
                        return Global.NullReplaceDate;
                    }
                }
			}
            // Shares m_dtSurveyDate with SurveyDate, so setting the water surface time also
            // changes SurveyDate. In manual mode, reading WaterSurfaceTime returns whatever
            // SurveyDate was last set to.
            set
            {
                m_bSuppressGageFlag = true;
                m_dtSurveyDate = value;
            }
		}
		
		public DateTime SurveyDate
		{
			get
			{
				return m_dtSurveyDate;
			}
            set
            {
                m_dtSurveyDate = value;
            }
		}
		
		public string Description
		{
			get
			{
				return m_strDescription;
			}
            set
            {
                m_strDescription = value;
            }
		}
	}
}
