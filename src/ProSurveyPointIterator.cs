/*
 * Walks ProSurveyPoint lists with a cursor, either in the order given or, through
 * InitPointsSorted, ordered by station along a start-stop line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    internal class ProSurveyPointIterator : ISurveyPointIterator
    {
        List<ProSurveyPoint> m_pPointCollection;
        int m_lCurrent;

        /// <summary>
        /// Keeps the caller's list itself, not a copy.
        /// </summary>
        public void InitPoints(List<ProSurveyPoint> _pPointCollection)
        {
            m_pPointCollection = _pPointCollection;
            m_lCurrent = 0;
        }
        /// <summary>
        /// Projects each point onto the line from start to stop and stores the result in the
        /// point's Station, which changes the caller's objects. It then keeps a new list sorted by
        /// that station. It does not reset the cursor.
        /// </summary>
        public void InitPointsSorted( List<ProSurveyPoint> _pPointCollection, Double _dStartX, Double _dStartY, Double _dStopX, Double _dStopY )
        {
            int lCount;
            double dX21;
            double dY21;
            double dX0;
            double dY0;
            double dScalar;
            double dStation;
            double dLen;

            SortNode[] pNodes = new SortNode[_pPointCollection.Count];
            m_pPointCollection = new List<ProSurveyPoint>();

            dX21 = _dStopX - _dStartX;
            dY21 = _dStopY - _dStartY;

            lCount = 0;
            foreach( ProSurveyPoint pSp in _pPointCollection)
            {

                dX0 = pSp.X - _dStartX;
                dY0 = pSp.Y - _dStartY;

                // dScalar is the fraction along the start-stop line at which the point projects;
                // times the line's length it is the station, negative for points behind the start.
                dScalar = ( ( dX0 * dX21 + dY0 * dY21 ) / ( dX21 * dX21 + dY21 * dY21 ) );
                dLen = Math.Sqrt( dX21 * dX21 + dY21 * dY21);
                // Example: start (0,0), stop (3,4) and point (3,0) give dScalar 9/25 = 0.36 and
                // length 5, so the station is 1.8. If start equals stop, the division gives NaN or
                // infinity and every station becomes NaN.
                dStation = dLen * dScalar;
                pSp.Station = dStation;
                pNodes[lCount] = new SortNode();
                pNodes[lCount].Item = pSp;
                pNodes[lCount].dValue = dStation;
                lCount++;
            }

            List<SortNode> sortedNodes = pNodes.ToList();
            // Sorts by dValue through SortNode.CompareTo. List.Sort is not stable, so points with
            // equal stations may not keep their input order.
            Quicksort.Sort(sortedNodes);

            for (lCount = 0; lCount < sortedNodes.Count; lCount++ )
            {
                m_pPointCollection.Add( (ProSurveyPoint)sortedNodes[lCount].Item );
            }
        }

        public void Initialize()
        {
            m_lCurrent = 0;
        }

        public ISurveyPoint GetNext()
        {
            if( m_lCurrent >= m_pPointCollection.Count )
            {
                return null;
            }
            else
            {
                ISurveyPoint pPoint = m_pPointCollection[m_lCurrent];
                m_lCurrent = m_lCurrent + 1;
                return pPoint;
            }
        }

        /// <summary>
        /// 0-based like the other iterators: index 0 returns the first point.
        /// </summary>
        public ISurveyPoint GetItem(Int32 _lIndex)
        {
            return m_pPointCollection[_lIndex];
        }

        public Int32 Size
        {
            get
            {
                return m_pPointCollection.Count;
            }
        }
    }
}
