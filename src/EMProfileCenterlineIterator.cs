using System;
using System.Collections.Generic;

namespace SvyDrv
{
    /// <summary>
    /// This is the private implementation of the IProfileCenterlineIterator interface.
    /// This iterator class is used to support iteration over a list of profiles for
    /// Ellis Mapper.  Ellis Mapper-formatted survey profiles may contain multiple 
    /// profiles.
    /// </summary>
    internal class EMProfileCenterlineIterator : IProfileCenterlineIterator
    {
    #region priveParameters
        /// <summary>
        /// This is the collection of profiles to be scrolled through by means
        /// of the published methods (GetNext(), etc).
        /// </summary>
        private List<EMProfileCenterline> m_pCenterlines;

        /// <summary>
        /// This is the oridinal value of the current item to be
        /// returned via GetNext() or GetItem().
        /// </summary>
        private Int32 m_lCurrent;
    #endregion


    #region publicMethods
        /// <summary>
        /// This is the constructor for this class. This constructor initilizes,
        /// the arrays and variables to be used later.
        /// </summary>
        public EMProfileCenterlineIterator()
        {
            // An empty list rather than null lets Size, GetNext and GetItem work before
            // InitProfile is called: Size is zero and GetNext returns null.
            m_pCenterlines = new List<EMProfileCenterline>();
            m_lCurrent = 0;            
        }//End EMProfileCenterlineIterator()


        /// <summary>
        /// This function sets the collection of profiles to be used
        /// in iteration. This function must be invoked prior to any
        /// of the other functions.
        /// </summary>
        /// <param name="_profiles"> This is a collection of the profiles to be searched and iterated over.</param>
        public void InitProfile(List<EMProfileCenterline> _profiles)
        {
            // A fresh list is built on each call so profiles from an earlier InitProfile never
            // linger, and the cursor restarts at the first profile.
            m_pCenterlines = new List<EMProfileCenterline>();
            m_lCurrent = 0;
            foreach (EMProfileCenterline profile in _profiles)
            {
                // Profiles with no points are dropped here, so every profile this iterator hands
                // out has at least one point. With all profiles empty, Size is zero.
                if (profile.Points.Size > 0)
                {
                    // The profile object itself is stored, not a copy, so later changes to it show
                    // through this iterator.
                    m_pCenterlines.Add(profile);                
                }//If points existsted in collection, add.
            }//For each profile in collection
        }//End InitProfile()
        

        /// <summary>
        ///  This is the destructor of this class. This destructor clears memory 
        ///  the created in this iterator class.
        /// </summary>
        ~EMProfileCenterlineIterator()
        {
            m_pCenterlines = null;
        }//End ~EMProfileCenterlineIterator()


        /// <summary>
        /// This function resets the iterator so that the next profile center 
        /// line to be returned via GetNext(), GetItem, etc is the first 
        /// profile center line in the array.
        /// </summary>
        public void Initialize()
        {
            m_lCurrent = 0;
        }//End Initialize()


        /// <summary>
        /// This function returns the next profile center line in the iterator.
        /// If the iterator has been advanced beyond the last centerline in the
        /// collection of profile centerlines, null (or Nothing) is returned.
        /// </summary>
        /// <returns name="IProfileCenterline"> This method returns an IProfileCenterline object.</returns>
        public IProfileCenterline GetNext()
        {
            // Once past the end, GetNext keeps returning null and does not advance until
            // Initialize is called.
            if (m_lCurrent >= m_pCenterlines.Count)
            { return null; }
            IProfileCenterline pCenterline = m_pCenterlines[m_lCurrent];
            m_lCurrent++;
            return pCenterline;
        }//End GetNext()


        /// <summary>
        /// This function returns the profile centerline identified by the
        /// ordinal value _lIndex.  For instance, GetItem(0) would return the
        /// first profile in the collection. If the ordinal value provided does
        /// not correspond to any profile in the collection an exception is returned.
        /// </summary>
        /// <param name="_lIndex"> This is the ordinal value of the profile to be returned.</param>
        /// <returns name="IProfileCenterline"> This method returns an IProfileCenterline object.</returns>
        public IProfileCenterline GetItem(Int32 _lIndex)
        {
            // No bounds check: an index outside 0 to Size - 1 throws from the list indexer.
            // GetItem does not move the GetNext cursor.
            return m_pCenterlines[_lIndex];        
        }//End GetItem()
    #endregion


    #region publicParameters
        /// <summary>
        /// This is the size of the collection of profile centerlines.  Note that
        /// this value refers to the number of profiles and does not indicate the 
        /// number of points in each profile.  Each profile is guaranteed to have
        /// one or more points. This profile has at least one profile centerline.
        /// Clients may check this value prior to iteration.
        /// </summary>
        public Int32 Size 
        {
            // Counts only the profiles kept by InitProfile, so empty profiles in the input are not
            // counted.
            get { return m_pCenterlines.Count; }
        }//End Size
    #endregion
    }//End EMProfileCenterlineIterator
}//End Namespace SvyDrv
