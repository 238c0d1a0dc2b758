/*
 * Walks a list of gages with a cursor: GetNext hands out items in order and returns null past the
 * end, Initialize rewinds, and GetItem reads by zero-based index.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace SvyDrv
{
    internal class EMGageIterator : IGageIterator
    {
        List<IGage> m_pGages;
        int m_lCurrent;

        public EMGageIterator()
        {
            m_pGages = new List<IGage>();
            m_lCurrent = 0;
        }

        /// <summary>
        /// Appends to any gages already held rather than replacing them, and copies the references,
        /// so later changes to the caller's list are not seen.
        /// </summary>
        public void InitGages(List<IGage> _gagesIn)
        {
            foreach (IGage iG in _gagesIn)
            {
                m_pGages.Add(iG);
            }
        }

        public void Initialize()
        {
            m_lCurrent = 0;
        }

        public IGage GetNext()
        {
            if (m_lCurrent >= m_pGages.Count)
            {
                return null;
            }
            else
            {
                IGage pGage = m_pGages[m_lCurrent];
                m_lCurrent = m_lCurrent + 1;
                return pGage;
            }
        }

        /// <summary>
        /// An index outside 0 to Size - 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public IGage GetItem(Int32 _lIndex)
        {
            return m_pGages[_lIndex];
        }

        public Int32 Size
        {
            get
            {
                return m_pGages.Count;
            }
        }
    }
}
