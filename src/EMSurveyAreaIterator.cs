using System;
using System.Collections.Generic;

namespace SvyDrv {
    /// <summary>
    /// Keeps only areas whose ring has at least one survey point, so Size can be smaller than the
    /// input list.
    /// </summary>
    class EMSurveyAreaIterator : ISurveyAreaIterator {
        const string sModuleFileName = "D:\\development\\source\\SurveyDrivers\\EMSurveyAreaIterator.cls"; //Name of this file used for Error reporting


        List<ISurveyArea> m_pAreas;
        int m_lCurrent;

        /// <summary>
        /// Replaces any earlier list; an area with a null ring or point list throws.
        /// </summary>
        public void InitAreas(List<ISurveyArea> _c) {
            m_pAreas = new List<ISurveyArea>();
            foreach (ISurveyArea _a in _c) {
                if (_a.AreaRing.SurveyPoints.Size > 0) {
                    m_pAreas.Add(_a);
                }
            }
        }

        //set iterator pointer to beginning of the area list
        public void Initialize() {
            m_lCurrent = 0;
        }

        //get reference to the next area
        public ISurveyArea GetNext() {
            // Returns null past the end rather than throwing.
            if (m_lCurrent >= m_pAreas.Count) {
                return null;
            }
            ISurveyArea pArea = m_pAreas[m_lCurrent];
            m_lCurrent++;
            return pArea;
        }

        //get the item at the given index  
        public ISurveyArea GetItem(int _lIndex) {
            // The index counts only the areas kept by InitAreas.
            return m_pAreas[_lIndex];
        }

        #region ISurveyAreaIterator Members

        public int Size {
            get {
                return m_pAreas.Count;
            }
        }
        #endregion

        public EMSurveyAreaIterator() {
            m_pAreas = new List<ISurveyArea>();
            m_lCurrent = 0;
        }

        ~EMSurveyAreaIterator() {
            m_pAreas = null;
        }
    }
}
