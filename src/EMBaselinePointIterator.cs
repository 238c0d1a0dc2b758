/*
 * Exposes a copied list of baseline points as traverse points through a cursor. InitTraversePoints
 * copies the caller's list, GetNext returns points in order and null after the last, and
 * Initialize sets the cursor back to 0. GetItem and Size read the copy by index without touching
 * the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    class EMBaselinePointIterator:ITraversePointIterator
    {
        #region Member Variables
        List<EMBaselinePoint> m_pPoints;
        int m_lCurrent;
        #endregion

        #region Contructors
        public EMBaselinePointIterator()
        {            
            m_pPoints = new List<EMBaselinePoint>();
            m_lCurrent = 0;
        }

        ~EMBaselinePointIterator()
        {
            m_pPoints = null;
        }
        #endregion

        #region ITraversePointIterator
        /// <summary>
        /// The list is copied but the points are shared, so later additions to or removals from the
        /// caller's list are not seen here. The cursor keeps its position across a reload.
        /// </summary>
        public void InitTraversePoints(List<EMBaselinePoint> _c)
        {
            m_pPoints = new List<EMBaselinePoint>(_c);	
        }

        public ITraversePoint GetItem(int _lIndex)
        {
            ITraversePoint pPoint = m_pPoints[_lIndex];            
            return  pPoint;
        }
        #endregion 

        #region ISurveyPointIterator 

        public ITraversePoint GetNext()
        {
            ITraversePoint pPoint = null;

            if(m_lCurrent >= m_pPoints.Count)
            {
                return null;
            }

            pPoint = m_pPoints[m_lCurrent];
            m_lCurrent++;

            return pPoint;
        }

        public void Initialize()
        {
            m_lCurrent = 0;
        }

        public int Size
        {
            get
            {
                return m_pPoints.Count;
            }
        }
        #endregion
    }
}
