/*
 * Builds a survey area's polygon as points arrive. AddExteriorPoint grows the outer ring,
 * AddNewHole opens an interior ring that AddPointToHole fills, and AddNewIsland opens a ring
 * inside the current hole that AddPointToIsland fills. The m_bInHole and m_bInIsland flags record
 * which ring the caller is feeding. A point outside the ring meant to contain it removes the ring
 * being filled and clears the matching flag. The area also carries field-book details, an appended
 * description and a gage whose readings it reports, with null markers when no gage is set.
 */
using System;
using System.Linq;
using System.Text;


namespace SvyDrv
{
    class EMSurveyArea : ISurveyArea
    {
        #region Member Variables
        private string m_strAltName;
        private IVerticalControl m_pBenchmark;
        private string m_strFieldBook;
        private string m_strPageNumber;
        private DateTime m_dtSurveyTime;
        private StringBuilder m_sbDescription;
        private EMAreaRing m_pAreaRing;
        private bool m_bInHole;
        private bool m_bInIsland;
        private EMGage m_pGage;
        private IMonitor m_pMonitor;
        #endregion

        #region Constructors
        public EMSurveyArea()
        {
            m_pAreaRing = new EMAreaRing();
            m_bInHole = false;
            m_bInIsland = false;
            m_sbDescription = new StringBuilder();
        }

        ~EMSurveyArea()
        {
            m_pAreaRing = null;
        }
        #endregion

        #region ISurveyArea

        public void InitSurveyArea(EMSurvey _source)
        {
            m_pMonitor = _source;
        }

        public void AddNewHole()
        {
            // Create a new EMAreaRing
            EMAreaRing pNewRing = new EMAreaRing();
            
            // Add this as an interior area ring to main ring
            m_pAreaRing.AddInteriorRing(pNewRing);

            // Opening a hole always ends any island, so the flags describe only the newest ring.
            m_bInHole = true;
            m_bInIsland = false;
        }

        /// <summary>
        /// The island is nested inside the ring that GetCurrentInteriorRing returns from the main
        /// ring, so it belongs to the hole being filled. m_bInHole is left set.
        /// </summary>
        public void AddNewIsland()
        {
            EMAreaRing pNewRing = new EMAreaRing();
            // Get the current interior ring
            EMAreaRing pCurrentInteriorRing = new EMAreaRing();
            pCurrentInteriorRing = this.m_pAreaRing.GetCurrentInteriorRing();
            // Add the new ring to the current interior ring as an interior ring
            pCurrentInteriorRing.AddInteriorRing(pNewRing);
          
            m_bInIsland = true;
        }

        public bool InIsland()
        {
            return m_bInIsland;
        }

        public bool InHole()
        {
            return m_bInHole;
        }

        public void AddExteriorPoint(EMSurveyPoint _pPoint)
        {
            m_pAreaRing.AddSurveyPoint(_pPoint);
        }

        /// <summary>
        /// When the point lies outside the exterior ring, it is rejected and the method returns
        /// false. The main ring's current interior ring is then removed along with the points
        /// already added to it, and m_bInHole is cleared. Otherwise the point goes into that
        /// interior ring.
        /// </summary>
        public bool AddPointToHole(EMSurveyPoint _pPoint)
        {
            bool bRetVal = false;

            // Get the current interior ring
            EMAreaRing pCurrentInteriorRing = this.m_pAreaRing.GetCurrentInteriorRing();

            EMAreaRing pParentRing = this.m_pAreaRing;

            // Check if the point is inside region
            IAreaRing pLocalRing = this.m_pAreaRing;

            double dX, dY;

            dX = _pPoint.X;
            dY = _pPoint.Y;

            ISurveyPointIterator pPoints = pLocalRing.SurveyPoints;

            GeometryValidator geoval = new GeometryValidator();

            // Containment is tested against the exterior ring's points, not against the hole.
            if (!geoval.IsPointInPolygon(dX, dY, pPoints))
            {
                pParentRing.RemoveCurrentInteriorRing();
                m_bInHole = false;
                return false;
            }

            pCurrentInteriorRing.AddSurveyPoint(_pPoint);

            bRetVal = true;
            return bRetVal;
        }

        /// <summary>
        /// Same scheme one level deeper: the point is tested against the current hole and, if
        /// inside, added to that hole's current interior ring. If outside, that inner ring is
        /// removed from the hole and only m_bInIsland is cleared.
        /// </summary>
        public bool AddPointToIsland(EMSurveyPoint _pPoint)
        {
            bool bRetVal = false;
           
            // Get the current interior ring
            EMAreaRing pCurrentInteriorRing = this.m_pAreaRing.GetCurrentInteriorRing();
            EMAreaRing pCurrentInterior = pCurrentInteriorRing.GetCurrentInteriorRing();

            // Check if the point is inside region
            double dX, dY;

            dX = _pPoint.X;
            dY = _pPoint.Y;

            IAreaRing pLocalRing = this.m_pAreaRing.GetCurrentInteriorRing();

            ISurveyPointIterator pPoints = pLocalRing.SurveyPoints;

            GeometryValidator geoval = new GeometryValidator();

            if (!geoval.IsPointInPolygon(dX, dY, pPoints))
            {
                pCurrentInteriorRing.RemoveCurrentInteriorRing();
                m_bInIsland = false;
                bRetVal = false;
                return bRetVal;
            }

            pCurrentInterior.AddSurveyPoint(_pPoint);

            bRetVal = true;
            return bRetVal;
        }

        /// <summary>
        /// Fragments are joined with no separator, and Description trims only the ends of the
        /// joined text.
        /// </summary>
        public void AddDescription(string _strDesc)
        {
            m_sbDescription.Append(_strDesc);
        }

        public void ClearDescription()
        {
            m_sbDescription = null;
            m_sbDescription = new StringBuilder();
        }
        #endregion

        #region Properties
        public IAreaRing AreaRing
        {
            get { return m_pAreaRing; }
        }

        public string AltName
        {
            get { return m_strAltName; }
            set { m_strAltName = value; }
        }

        public IVerticalControl Benchmark
        {
            get { return m_pBenchmark; }
            set { m_pBenchmark = value; }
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

        public DateTime SurveyDate
        {
            get { return m_dtSurveyTime; }
            set { m_dtSurveyTime = value; }
        }

        public string Description
        {
            get { return m_sbDescription.ToString().Trim(); }
        }

        public IGage Gage
        {
            get { return m_pGage; }
            // The setter casts to EMGage, so assigning another IGage implementation throws
            // InvalidCastException, while null is accepted.
            set { m_pGage = (EMGage)value; }
        }

        public double WaterSurfaceElevation
        {
            get
            {
                // If the gage is null return rational error code
                if (this.m_pGage == null)
                {
                    // Without a gage, Constants.NULL_DOUBLE marks the missing elevation, and
                    // WaterSurfaceTime likewise falls back to Global.NullReplaceDate.
                    return Constants.NULL_DOUBLE;
                }
                return this.m_pGage.WaterSurfaceElevation;
            }
        }

        public DateTime WaterSurfaceTime
        {
            get
            {
                // If the gage is null return rational error code
                if (this.m_pGage == null)
                {
                    DateTime dtTime = new DateTime();
                    dtTime = Global.NullReplaceDate;
                    return dtTime;
                }
                return this.m_pGage.MeasurementDate;
            }
        }
        #endregion
    }
}
