/*
 * Walks a caller-supplied list of survey points with a cursor that GetNext advances and Initialize
 * rewinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    class LMN830SurveyPointIterator : ISurveyPointIterator
    {
        List<ISurveyPoint> m_pPointCollection;
        int m_lCurrent;

        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later changes to it show through. Until
        /// this is called the list is null, and every member except Initialize throws
        /// NullReferenceException.
        /// </summary>
        public void InitPoints(List<ISurveyPoint> _pPointCollection )
		{
            m_pPointCollection = _pPointCollection;
			m_lCurrent = 0;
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
		/// 0-based like the other iterators: index 0 is the first stored point.
		/// </summary>
		public ISurveyPoint GetItem( Int32 _lIndex)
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
