/*
 * Stores a crew member's name and assignment as settable strings. Clone returns a member-wise copy
 * whose fields can then be reassigned without affecting the original.
 */
namespace SvyDrv
{
    class EMCrewMember : ICrewMember
    {
        #region Member Variables
        private string m_strName;
        private string m_strAssignment;
        #endregion

        #region ICrewMember
        public string Assignment
        {
            get
            {
                return m_strAssignment;
            }

            set
            {
                m_strAssignment = value;
            }
        }
        
        public string Name
        {
            get
            {
                return m_strName;
            }

            set
            {
                m_strName = value;
            }
        }
        #endregion

        #region Constructors
        public EMCrewMember Clone()
        {
            return (EMCrewMember)this.MemberwiseClone();
        }

        #endregion
    }
}
