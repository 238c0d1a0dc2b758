/*
 * Flattens a dictionary of vertical controls into a list and walks it with a cursor; GetNext
 * returns null past the end and Initialize rewinds.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace SvyDrv
{
	internal class EMVerticalControlIterator: IVerticalControlIterator
	{
		
		List<IVerticalControl> m_pVerticalControls;
        int m_lCurrent;

        public EMVerticalControlIterator()
        {
            m_pVerticalControls = new List<IVerticalControl>();
            m_lCurrent = 0;
        }

        /// <summary>
        /// Keys are dropped and values are taken in the dictionary's enumeration order; calling
        /// this again appends instead of replacing.
        /// </summary>
        public void InitVerticalControls( Dictionary<String, IVerticalControl> _pControls )
        {
            for( int i = 0 ; i < _pControls.Count; i++ )
            {
                m_pVerticalControls.Add( _pControls.Values.ElementAt(i));
            }
            return;
        }

        public Int32 Size
        {
            get
            {
                return m_pVerticalControls.Count;
            }
        }

        public void Initialize()
        {
            m_lCurrent = 0;
        }

        /// <summary>
        /// The cursor is reset only by Initialize, not by InitVerticalControls.
        /// </summary>
        public IVerticalControl GetNext()
        {
            if( m_lCurrent >= m_pVerticalControls.Count )
            {
                return null;
            }
            else
            {
                IVerticalControl pVC = m_pVerticalControls[m_lCurrent];
                m_lCurrent = m_lCurrent + 1;
                return pVC;
            }
        }

        /// <summary>
        /// Zero-based; an index outside 0 to Size - 1 throws ArgumentOutOfRangeException.
        /// </summary>
        public IVerticalControl GetItem( Int32 _lIndex )
        {
            return m_pVerticalControls[_lIndex];
        }
  

	}
}
