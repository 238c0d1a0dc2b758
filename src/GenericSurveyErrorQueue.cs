/*
 * Stores survey errors in arrival order and hands them out oldest first.
 */
using System;
using System.Collections.Generic;
using SvyDrv;

namespace SvyDrv
{
	internal class GenericSurveyErrorQueue : ISurveyErrorQueue
    {
        private List<ISurveyError> m_pErrors;
		
		public GenericSurveyErrorQueue()
        {
            m_pErrors = new List<ISurveyError>();
        }
		
		public Boolean IsEmpty()
        {
            if( m_pErrors.Count > 0 )
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Null entries are accepted and later popped as null, which looks the same as an empty
        /// queue.
        /// </summary>
        public void Push( ISurveyError _pError )
        {
            m_pErrors.Add(_pError);
        }
        /// <summary>
        /// Takes from the front, so errors come out in the order they were pushed; an empty queue
        /// yields null.
        /// </summary>
        public ISurveyError Pop()
        {
            if( m_pErrors.Count > 0 )
            {
                ISurveyError pError = m_pErrors[0];
                m_pErrors.RemoveAt(0);
                return pError;
            }
            return null;
        }
	}	
}
