using System;

namespace SvyDrv
{
    /// <summary>
    /// This is the private implementation of the IProfileCenterlineIterator interface.
    /// This iterator class is used to support iteration over a list of profiles for
    /// Pro formatted profile data.  Pro-formatted survey profiles may contain only
    /// one profile.  Hence one profile centerline will be returned. If the user advances
    /// the profile via GetNext() a null will be returned.  Use the Size parameter
    /// to determine how many items in the collection.  This class exists solely
    /// to maintain the consistancy of design principle, not to provide more 
    /// functionality.
    /// </summary>
    internal class ProProfileCenterlineIterator : IProfileCenterlineIterator
    {
        #region privateParameters
        /// <summary>
        /// This is the profile to be returned.  This profile
        /// could validly be null.
        /// </summary>
        private IProfileCenterline m_pProfile;

        /// <summary>
        /// This is the ordinal value of the current profile.
        /// </summary>
        private Int32 m_lCurrent;
        #endregion


        #region publicParameters
        /// <summary>
        /// This resets iteration of this iterator back to the first profile.
        /// </summary>
        public void Initialize()
        {
            // Resetting to 1 re-arms GetNext for the single profile. With no profile it stays 0.
            if (m_pProfile == null)
            {
                m_lCurrent = 0;
                return;
            }
            m_lCurrent = 1;        
        }//End Initialize()


        /// <summary>
        /// This is the constructor for this class.  This constructor
        /// initializes some variables in this container.
        /// </summary>
        public ProProfileCenterlineIterator()
	    {
            m_lCurrent = 0;
            m_pProfile = null;        
	    }//End ProProfileCenterlineIterator


        /// <summary>
        /// This function returns the next profile in the collection.
        /// Note that if the function is advanced beyond the size of the
        /// container/collection, a null is returned.
        /// </summary>
        /// <returns name="IProfileCenterline"> The next profile in the collection, or null if the advanced past the end of the collection.</returns>
        public IProfileCenterline GetNext()
        {
            // m_lCurrent is 1 only before the single profile is returned. After that it is 2, so
            // later calls return null until Initialize.
            if (m_lCurrent != 1)
            { return null; }
            m_lCurrent++;
            return m_pProfile;            
        }//End GetNext()


        /// <summary>
        ///  This function returns the profile identified by the ordinal value
        ///  _lIndex.  Note that this implementation returns the same value
        ///  regardless, and has no exceptions handling for arguments 
        ///  out-side of range. GetItem can be used in concert with Size
        ///  to guarantee an profile is returned.  
        /// </summary>
        /// <param name="_lIndex"> This is the ordinal value of the profile to be returned(0 - Size()).</param>
        /// <returns name="IProfileCenterline"> The requested profile centerline.</returns>
        public IProfileCenterline GetItem(Int32 _lIndex)
        {
            // The index is ignored: every index returns the one profile, or null if none was set.
            return m_pProfile;
        }//End GetItem()
        #endregion


        #region publicParameters
        /// <summary>
        /// This returns the number of profiles in the container/collection.
        /// Only two values were possible: zero and one. This is to mimic
        /// the design behavior of EllisMapperProfiles and OdFotProfiles
        /// classes.
        /// </summary>
        public Int32 Size 
        {
            // One when a profile is set, whatever the cursor.
            get { return (m_pProfile == null) ? 0 : 1; }
        }//End Size
        #endregion


        #region publicFunctions
        /// <summary>
        /// This function is provided to create iteration behavior that conforms
        /// to the EMProfileCenterlineIterator behavior.  It is necessary
        /// because the pro-formatted profile does not need to select to 
        /// or read ahead in a buffer.
        /// </summary>
        /// <param name="_pProfile">(in) This is a profile that this instance of this class should also iterate over.</param>
        public void InitProfile(ProProfileCenterline _pProfile)
        {
            // A null argument leaves the earlier profile and cursor unchanged instead of clearing
            // them.
            if (_pProfile != null)
            {
                m_pProfile = _pProfile;
                m_lCurrent = 1;            
            }//If the profile provided is not null.
        }//End
        #endregion

    }//End ProProfileCenterlineIterator()
}//End Namespace SvyDrv
