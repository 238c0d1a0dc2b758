/*
 * Keeps area rings in a list behind a forward cursor. InitRings copies the given rings into a new
 * list. GetNext hands them out in order and returns null once the cursor passes the end, and
 * Initialize rewinds the cursor to 0. GetItem and Size index the list directly and never move the
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    class EMAreaRingIterator : IAreaRingIterator
    {
        #region MemberVariables
        List<IAreaRing> m_pAreaRings;
        int m_lCurrent;
        #endregion

        #region Constructors
        public EMAreaRingIterator()
        {            
            m_pAreaRings = new List<IAreaRing>();
            m_lCurrent = 0;
        }

        ~EMAreaRingIterator()
        {
            m_pAreaRings = null;
        }
        #endregion

        #region IAreaRingIterator 

        /// <summary>
        /// The list is replaced but m_lCurrent is not, so call Initialize after reloading if
        /// GetNext had already been used. A null argument throws on _c.Count.
        /// </summary>
        public void InitRings(List<EMAreaRing> _c)
        {	
            m_pAreaRings = new List<IAreaRing>();
            for (int i = 0; i < _c.Count; ++i)
            {
                m_pAreaRings.Add(_c[i]);
            }
        }

        public IAreaRing GetItem(int _lIndex)
        {
            return m_pAreaRings[_lIndex];
        }
        #endregion 

        #region ISurveyPointIterator 

        public IAreaRing GetNext()
        {
            IAreaRing pAreaRing = null;

            if(m_lCurrent >= m_pAreaRings.Count)
            {
                return null;
            }

            pAreaRing = m_pAreaRings[m_lCurrent];
            m_lCurrent++;

            return pAreaRing;
        }

        public void Initialize()
        {
            m_lCurrent = 0;
        }

        public int Size
        {
            get
            {
                return m_pAreaRings.Count;
            }
        }
        #endregion 
    }
}
