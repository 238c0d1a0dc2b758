/*
 * Keeps only the cross sections that have at least one point and walks them with a cursor. GetNext
 * returns them in input order and null past the end, Initialize rewinds, and GetItem and Size work
 * on the filtered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    class EMCrossSectionIterator : ICrossSectionIterator
    {
        #region Member Variables
        private List<EMCrossSection> m_pCrossSections;
        private int m_lCurrent;
        #endregion

        #region ICrossSectionIterator

        /// <summary>
        /// Indexes refer to the filtered list. From three sections whose middle one has no points,
        /// Size is 2 and GetItem(1) is the third input section. m_lCurrent is not reset here.
        /// </summary>
        public void InitCrossSections(List<EMCrossSection> _CrossSections)
        {
            m_pCrossSections = new List<EMCrossSection>();
            foreach (EMCrossSection val in _CrossSections)
            {
                if (val.Points.Size > 0)
                {
                    m_pCrossSections.Add(val);
                }
            }
        }
        #endregion

        #region Constructors
        public EMCrossSectionIterator()
        {
            m_pCrossSections = new List<EMCrossSection>();
            m_lCurrent = 0;
        }

        ~EMCrossSectionIterator()
        {
            m_pCrossSections = null;
        }
        #endregion

        #region ICrossSectionIterator
        public ICrossSection GetNext()
        {
            if (m_lCurrent >= m_pCrossSections.Count)
            {
                return null;
            }

            ICrossSection pCrossSection = m_pCrossSections[m_lCurrent];
            m_lCurrent++;

            return pCrossSection;
        }

        public void Initialize()
        {
            m_lCurrent = 0;
        }

        public ICrossSection GetItem(int _lIndex)
        {
            return m_pCrossSections[_lIndex];
        }

        public int Size
        {
            get
            {
                return m_pCrossSections.Count;
            }
        }
        #endregion
    }
}
