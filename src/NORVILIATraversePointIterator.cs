/*
 * Exposes a copied list of NORVILIATraversePoint items as traverse points through a cursor.
 * InitTraversePoints copies the caller's list, GetNext returns items in order and null after the
 * last, and Initialize rewinds to 0. GetItem and Size index the copy without moving the cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    class NORVILIATraversePointIterator:ITraversePointIterator
    {
        #region Member Variables
        List<NORVILIATraversePoint> m_pPoints;
        int m_lCurrent;
        #endregion

        #region Contructors
        public NORVILIATraversePointIterator()
        {            
            m_pPoints = new List<NORVILIATraversePoint>();
            m_lCurrent = 0;
        }

        ~NORVILIATraversePointIterator()
        {
            m_pPoints = null;
        }
        #endregion

        #region ITraversePointIterator
        /// <summary>
        /// The cursor keeps its position across a reload, so call Initialize before walking new
        /// points.
        /// </summary>
        public void InitTraversePoints(List<NORVILIATraversePoint> _c)
        {
            m_pPoints = new List<NORVILIATraversePoint>(_c);	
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

            // Past the end, every call returns null until Initialize resets the cursor.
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
