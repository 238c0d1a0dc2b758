/*
 * Holds one ring of an area as a list of survey points plus a list of interior rings. Each point
 * is stored as its Clone, while interior rings are stored as passed. A cursor follows the last
 * added interior ring, so callers can add, fetch and remove interior rings in stack order.
 */
using System.Collections.Generic;
using SvyDrv;

namespace SvyDrv
{
    class EMAreaRing :
        IAreaRing
    {
        #region members
        List<EMSurveyPoint> m_pSurveyPoints = new List<EMSurveyPoint>();
        List<EMAreaRing> m_pInternalRings = new List<EMAreaRing>();
        /// <summary>
        /// Always equals m_pInternalRings.Count - 1, since AddInteriorRing and
        /// RemoveCurrentInteriorRing change both together; at -1 there are no rings, and
        /// GetCurrentInteriorRing or RemoveCurrentInteriorRing then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        int m_lCurrentRingIndexForAdding;
        #endregion

        public EMAreaRing()
        {
            m_lCurrentRingIndexForAdding = -1;
        }
        #region IAreaRing Members

        public ISurveyPointIterator SurveyPoints
        {
            get 
            {
                EMSurveyPointIterator iter = new EMSurveyPointIterator(m_pSurveyPoints);
                return iter;
            }
        }

        public IAreaRingIterator InternalRings
        {
            get
            {
                EMAreaRingIterator iter = new EMAreaRingIterator();
                iter.InitRings(m_pInternalRings);
                return iter;
            }
        }

        #endregion

        public void AddSurveyPoint(EMSurveyPoint _pPoint)
        {
            m_pSurveyPoints.Add(_pPoint.Clone());
        }

        public void AddInteriorRing(EMAreaRing _pRing)
        {
            m_lCurrentRingIndexForAdding++;
            m_pInternalRings.Add(_pRing);
        }

        public EMAreaRing GetCurrentInteriorRing()
        {
            return m_pInternalRings[m_lCurrentRingIndexForAdding];
        }
        public void RemoveCurrentInteriorRing()
        {
            m_pInternalRings.RemoveAt(m_lCurrentRingIndexForAdding);
            m_lCurrentRingIndexForAdding--;
        }

    }
}
