/*
 * Holds four descriptive strings for a piece of survey equipment, with a shallow copy through
 * Clone.
 */
using System;

namespace SvyDrv
{
	internal class EMEquipment : IEquipment
	{
		private string		m_strInstrument;
		private string 		m_strModel;
		private string		m_strSerialNumber;
		private string		m_strDescription;
		
		public string Instrument
		{
            get
            {
			    return m_strInstrument;
            }
			set
            {
			    m_strInstrument = value;
            }
		}

		public string SerialNumber
		{
            get
            {
			    return m_strSerialNumber;
            }
			set
            {
			    m_strSerialNumber = value;
            }
		}
		
		public string Model
		{
            get
            {
			    return m_strModel;
            }
			set
            {
                m_strModel = value;
            }
		}

		public string Description
		{
            get
            {
			    return m_strDescription;
            }
			// Trims surrounding whitespace on the way in; assigning null throws
			// NullReferenceException from Trim.
			set
            {
			    m_strDescription = value.Trim();
            }
		}
		
		/// <summary>
		/// MemberwiseClone copies the four string references; strings are immutable, so changing a
		/// property on the copy leaves the original unchanged.
		/// </summary>
		public EMEquipment Clone()
		{
			return (EMEquipment) this.MemberwiseClone();
		}	

	}
}
