/*
 * Presents a loaded EM survey as a traverse (baseline) and as an error monitor by forwarding
 * almost every member to one EMSurvey instance. The constructor creates that survey and keeps it
 * under three typed views. A file is read through OpenSurvey and then read back through the
 * ITraverse properties, while errors and line numbers pass through the survey's IMonitor side.
 * Only TraversePoints does work of its own, copying the survey's baseline points into a fresh
 * iterator.
 */
using System;
using System.Collections.Generic;

namespace SvyDrv
{
    internal class EMBaseline : ITraverse, IMonitor
    {
        private ISurvey m_pSurvey;
        private EMSurvey m_pEMSurvey;
        private IMonitor m_pSurveyMonitor;

        /// <summary>
        /// All three fields refer to the same EMSurvey object. The IMonitor cast requires EMSurvey
        /// to implement IMonitor, otherwise construction throws InvalidCastException.
        /// </summary>
        public EMBaseline()
        {
            m_pSurvey = new EMSurvey();
            m_pEMSurvey = (EMSurvey)m_pSurvey;
            m_pSurveyMonitor = (IMonitor)m_pSurvey;
        }

         public void OpenSurvey(String _strFileName)
         {
             m_pEMSurvey.OpenSurvey(_strFileName);
         }
         
         public string JobNumber
         {
             get
             {
                 return m_pSurvey.JobNumber;
             }
         }
         public string OriginalFileName
         {
             get
             {
                 return m_pSurvey.OriginalFileName;
             }
         }
         public string HorizontalDatum
         {
             get
             {
                 return m_pSurvey.HorizontalDatum;
             }
         }
         public string HorizontalEpoch
         {
             get
             {
                 return m_pSurvey.HorizontalEpoch;
             }
         }
         public Double HorizontalAccuracy
         {
             get
             {
                 return m_pSurvey.HorizontalAccuracy;
             }
         }
         public string HorizontalAccuracyClass
         {
             get
             {
                 return m_pSurvey.HorizontalAccuracyClass;
             }
         }
         /// <summary>
         /// TraverseDate is the survey's SurveyDate under the traverse name.
         /// </summary>
         public DateTime TraverseDate
         {
             get
             {
                 return m_pSurvey.SurveyDate;
             }
         }
         public string FieldBook
         {
             get
             {
                 return m_pSurvey.FieldBook;
             }
         }
         public string PageNumber
         {
             get
             {
                 return m_pSurvey.PageNumber;
             }
         }
         public string Title
         {
             get
             {
                 return m_pSurvey.Title;
             }
         }
         public string Projection
         {
             get
             {
                 return m_pSurvey.Projection;
             }
         }
         public string Units
         {
             get
             {
                 return m_pSurvey.Units;
             }
         }
         /// <summary>
         /// Each read builds a new list and iterator from the survey's current BaselinePoints, so
         /// an iterator already handed out does not see points the survey gains later, and two
         /// reads never share a position.
         /// </summary>
         public ITraversePointIterator TraversePoints
         {
             get
             {
                 EMBaselinePointIterator pIt = new EMBaselinePointIterator();
                 List<EMBaselinePoint> pPoints = new List<EMBaselinePoint>();
                 for (int i = 0; i < m_pEMSurvey.BaselinePoints.Count; i++)
                 {
                     pPoints.Add(m_pEMSurvey.BaselinePoints[i]);
                 }
                 pIt.InitTraversePoints(pPoints);
                 return pIt;
             }
         }
         /// <summary>
         /// Errors and errorQueue both reach the same survey, one through its IMonitor errorQueue
         /// and the other through its ISurvey Errors.
         /// </summary>
         public ISurveyErrorQueue Errors
         {
             get
             {
                 return m_pSurveyMonitor.errorQueue;
             }
         }
         public string Comments
         {
             get
             {
                 return m_pSurvey.Comments;
             }
         }
         public String Filename
         {
             get{ return m_pSurveyMonitor.Filename; }
         }

         /// <summary>
         /// The line number is kept by the survey, so setting it here changes what the survey
         /// reports.
         /// </summary>
         public Int32 LineNumber
         {
             get
             { 
                 return m_pSurveyMonitor.LineNumber; 
             }
             set
             { 
                 m_pSurveyMonitor.LineNumber = value; 
             }
         }
         public void AppendError(String _strError)
         { 
             m_pSurveyMonitor.AppendError(_strError);
         }

         public ISurveyErrorQueue errorQueue
         {
             get
             {
                 return m_pSurvey.Errors;
             }
         }
    }
}
