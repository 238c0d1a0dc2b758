/*
 * Stores the fields of one vertical control point: name, PID, position, documented and measured
 * elevations, datum, epoch, geoid, tidal relationships, condition, permanence and field book
 * reference. Elevations, tidal relationships and coordinates start at Constants.NULL_DOUBLE and
 * the survey date at Global.NullReplaceDate as unset markers, while the adjustment starts at 0.
 * Clone gives a copy that later changes to either object do not reach.
 */
using System;
using SvyDrv;

namespace SvyDrv
{
    class EMVerticalControl :
        IVerticalControl    
    {
        const string sModuleFileName="D:\\development\\source\\SurveyDrivers\\EMVerticalControl.cls";	
        private string m_strCondition;
        private string m_strDescription;
        private double m_dDocumentedElevation;
        private string m_strEpoch;
        private bool m_bPermanent;
        private double m_dMeasuredElevation;
        private string m_strName;
        private string m_strPID;
        private string m_strVerticalDatum;
        /// <summary>
        /// Easting is kept in m_dX and northing in m_dY.
        /// </summary>
        private double m_dX; 
        private double m_dY;
        /// <summary>
        /// Unlike the other numbers this one starts at 0 rather than Constants.NULL_DOUBLE, so an
        /// unset adjustment reads as no adjustment.
        /// </summary>
        private double m_dVAdjustment;
        private double m_dMLLW;
        private double m_dLMSL;
        private string m_strNTDE;
        private string m_strFieldBook;
        private string m_strPageNumber;
        private DateTime m_dtSurveyDate;
        private string m_geoid;

        /**
         * Constructor.
         * */
        public EMVerticalControl()
        {
            // Condition, field book, page number and the tidal datum epoch are not set here and
            // stay null until assigned; permanence starts false.
            m_strPID = "";
            m_dDocumentedElevation = Constants.NULL_DOUBLE;
            m_dMeasuredElevation = Constants.NULL_DOUBLE;
            m_dMLLW = Constants.NULL_DOUBLE;
            m_dLMSL = Constants.NULL_DOUBLE;
            m_dX = Constants.NULL_DOUBLE;
            m_dY = Constants.NULL_DOUBLE;
            m_dVAdjustment = 0;
            m_dtSurveyDate = Global.NullReplaceDate;
            m_strEpoch = "";
            m_strName = "";
            m_strVerticalDatum = "";
            m_strPID = "";
            m_strDescription = "";
            m_geoid = "";
        }//end constructor.

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName =value;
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
                m_dY=value;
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
                m_dX=value;
            }
        }

        /// <summary>
        /// The documented and measured elevations are separate values; both start as
        /// Constants.NULL_DOUBLE until set.
        /// </summary>
        public double DocumentedElevation
        {
            get { return m_dDocumentedElevation; }
            set { m_dDocumentedElevation = value; }
        }

        public string VerticalDatum
        {
            get
            {
                return m_strVerticalDatum;
            }
            set
            {
                m_strVerticalDatum = value;
            }
        }

        public string Epoch
        {
            get
            {
                return m_strEpoch;
            }
            set
            {
                m_strEpoch = value;
            }
        }

        public string Condition
        {
            get
            {
                return m_strCondition;
            }
            set
            {
                m_strCondition = value;
            }
        }

        public double MeasuredElevation
        {
            get
            {
                return m_dMeasuredElevation;
            }
            set
            {
                m_dMeasuredElevation = value;
            }
        }

        public string PID
        {
            get
            {
                return m_strPID;
            }
            set
            {
                m_strPID = value;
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

        /// <summary>
        /// Write-only; the value is read back through IsPermanent.
        /// </summary>
        public bool Permanent
        {
            set
            {
                m_bPermanent = value;
            }

        }

        public bool IsPermanent()
        {
            return m_bPermanent;
        }

        /// <summary>
        /// Stored apart from MeasuredElevation; nothing here applies it to either elevation.
        /// </summary>
        public double Adjustment
        {
            get
            {
                return m_dVAdjustment;
            }
            set
            {
                m_dVAdjustment = value;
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

        public double LocalMeanSeaLevelRelationship
        {
            get { return m_dLMSL; }
            set { m_dLMSL = value; }            
        }

        public double MeanLowerLowWaterRelationship
        {
            get { return m_dMLLW; }
            set { m_dMLLW = value; }
        }

        /// <summary>
        /// Held as free text; unlike Epoch and Geoid it is not given an empty default.
        /// </summary>
        public string NationalTidalDatumEpoch
        {
            get { return m_strNTDE; }
            set { m_strNTDE = value; }
        }

        public string Geoid
        {
            get { return m_geoid; }
            set { m_geoid = value; }
        }



        /// <summary>
        /// MemberwiseClone makes a shallow copy, but every field is a string, double, bool or
        /// DateTime, and strings cannot be changed in place, so setting a property on the copy
        /// never alters the original or the reverse.
        /// </summary>
        public EMVerticalControl Clone()
        {
            return (EMVerticalControl)this.MemberwiseClone();
        }

        
    }
}
