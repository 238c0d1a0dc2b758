using System;
using System.Collections.Generic;

namespace SvyDrv {
    /// <summary>
    /// Iterates the equipment list handed to Init; Init keeps the caller's list, not a copy.
    /// </summary>
    class EquipmentIterator : IEquipmentIterator {
        List<IEquipment> m_pEquipment;
        int m_lCurrent;

        //constructor - initialzes member variables
        public EquipmentIterator() {
            m_pEquipment = new List<IEquipment>();
            m_lCurrent = 0;
        }

        public void Init(List<IEquipment> _c) {
            m_pEquipment = _c;
        }

        //set iterator pointer to beginning of the equipment list
        public void Initialize() {
            m_lCurrent = 0;
        }

        //get reference to the next equipment item
        public IEquipment GetNext() {
            // Returns null past the end rather than throwing.
            if (m_lCurrent >= m_pEquipment.Count) {
                return null;
            }
            IEquipment pEquipment = m_pEquipment[m_lCurrent];
            m_lCurrent++;
            return pEquipment;
        }

        //get the item at the given index
        public IEquipment GetItem(int _lIndex) {
            // Throws for an index outside 0 to Size-1.
            return m_pEquipment[_lIndex];
        }

        #region IEquipmentIterator Members

        public int Size {
            get {
                return m_pEquipment.Count;
            }
        }
        #endregion
    }
}
