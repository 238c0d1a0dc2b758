using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    /// <summary>
    /// This is the private implementation class of the ISurveyPointIterator class.
    /// This iterator class is used to support iteration over collections of
    /// survey points as staged in Ellis Mapper-formatted surveys.
    /// </summary>
    internal class EMSurveyPointIterator : ISurveyPointIterator
    {
        #region privateParameters
        /// <summary>
        /// This is the collection of survey points.
        /// </summary>
        private List<EMSurveyPoint> m_pPointCollection;

        /// <summary>
        /// This is the ordinal position of the point to be returned.
        /// </summary>
        private Int32 m_lCurrent;
        #endregion


        #region publicMethods
        /// <summary>
        /// This is the constructor for this class.  This method
        /// allows the client to only pass a collection of survey points
        /// for iteration.  The survey points will be iterated over
        /// in the format that they are passed in - which may or may
        /// not be ordered by respect to their station values.
        /// </summary>
        /// <param name="_pPointCollection"> This is a collection of survey points surveyed in a single cross-section.</param>
        public EMSurveyPointIterator(List<EMSurveyPoint> _pPointCollection)
        {
            // The caller's list is used directly and not copied, so changes to it show through
            // this iterator.
            m_pPointCollection = _pPointCollection;
            m_lCurrent = 0;
        }//End EMSurveyPointIterator()



        /// <summary>
        /// This is the constructor for this class. This constructor requires a 
        /// collection of EMSurveyPoints and 4 parameters that define the where
        /// the survey line starts and ends (usually the left-overbank end and
        /// the right-overbank end).
        /// </summary>
        /// <param name="_pPointCollection"> The collection of points in a single cross-section.</param>
        /// <param name="_dStartX"> This is the easting where the baseline and cross-section meet.  Usually the left-overbank end.</param>
        /// <param name="_dStartY"> This is the northing where the baseline and cross-section meet.  Usually the left-overbank end.</param>
        /// <param name="_dStopX"> This is the easting where the cross-section ends. Usually the right-overbank end.</param>
        /// <param name="_dStopY"> This is the northing where the cross-section ends. Usually the right-overbank end.</param>
        public EMSurveyPointIterator(List<EMSurveyPoint> _pPointCollection, Double _dStartX, Double _dStartY, Double _dStopX, 
            Double _dStopY)
        {
            //Allocate temporary storage for direct sort
            Int32 i;
            Double dToPX;
            Double dToPY;
            Double projectDistance;
            Double projectEastingOnBaseline;
            Double projectNorthingOnBaseline;
            Double lateralOffset;

            // Every element is a point, so the foreach fills the array completely before it is
            // sorted.
            SortNode[] pArr = new SortNode[_pPointCollection.Count];

            //Initialize a collection for the survey points
            m_pPointCollection = new List<EMSurveyPoint>();

            //Get the values used in all calculations
            Double dBaseLineX = _dStopX - _dStartX;
            // If start equals stop, the divisor below is zero, and station and lateral offset
            // become NaN.
            Double dBaseLineY = _dStopY - _dStartY;

            //loop the collection of pointer, computing station/lateral offset
            i = 0;

            foreach (ISurveyPoint point in _pPointCollection)
            {
                EMSurveyPoint pPointIn = (EMSurveyPoint)point;

                //Get the easting/northing coordinates of the point, relative
                //to the intersection of the baseline and the cross-section
                dToPX = point.X - _dStartX;
                dToPY = point.Y - _dStartY;

                //Compute station, and lateral offsets
                Double dScalar = ((dToPX * dBaseLineX) + (dToPY * dBaseLineY)) / ((dBaseLineX * dBaseLineX) + (dBaseLineY * dBaseLineY));
                // The station is negative for points behind the start, so sorting by it follows
                // position along the range.
                projectDistance = Math.Sqrt((dBaseLineX * dBaseLineX) + (dBaseLineY * dBaseLineY)) * dScalar;
                projectEastingOnBaseline = _dStartX + (dScalar * dBaseLineX);
                projectNorthingOnBaseline = _dStartY + (dScalar * dBaseLineY);
                lateralOffset = Math.Sqrt(
                    ((projectEastingOnBaseline - point.X) * (projectEastingOnBaseline - point.X)) +
                    ((projectNorthingOnBaseline - point.Y) * (projectNorthingOnBaseline - point.Y)));

                //Update the point's station.
                pPointIn.Station = projectDistance;

                //Store the lateral offset rounded to three decimal places.
                pPointIn.LateralOffset = Math.Round(lateralOffset, 3);


                //Add point to the sorted collection of points
                SortNode pNode = new SortNode();
                pNode.Item = point;
                pNode.dValue = projectDistance;
                pArr[i] = pNode;
                 i++;
            }//for      
            List<SortNode> pTmpList = pArr.ToList<SortNode>();


            //Sort the points
            Quicksort.Sort(pTmpList);

            i = 0;
            while (i < pTmpList.Count)
            {
                EMSurveyPoint pPointIn = (EMSurveyPoint)pTmpList[i].Item;
                // The list is rebuilt in sorted order, so GetNext and GetItem return points from
                // start to stop.
                m_pPointCollection.Add(pPointIn);
                i++;
            }//for i - load sorted points
        }//End EMSurveyPointIterator()
        #endregion


        #region publicMethods
        /// <summary>
        /// This function sets the iterator back at the beginning of the 
        /// collection of points.
        /// </summary>
        public void Initialize()
        {
            m_lCurrent = 0;
        }//End Initialize()


        /// <summary>
        /// This function returns the next survey 
        /// point from the survey collection.  If the iterator has 
        /// been moved past the last point in the collection a null (Nothing)
        /// is returned.
        /// </summary>
        /// <returns name="ISurveyPoint"> This method returns an ISurveyPoint object.</returns>
        public ISurveyPoint GetNext()
        {
            // The null check covers a null list passed to the single-argument constructor. Size
            // and GetItem do not have this check.
            if (m_pPointCollection == null || m_lCurrent >= m_pPointCollection.Count)
            { return null; }
            ISurveyPoint pPoint = m_pPointCollection[m_lCurrent];
            m_lCurrent++;
            return pPoint;
        }//End GetNext()


        /// <summary>
        /// This function returns the ISurveyPoint corresponding
        /// to the ordinal _lIndex.  Note that the user has no real way to determine
        /// whether the index corresponds to any position.  It is 
        /// recommended that this method only be used iterator size
        /// function (provided in ISurveyPointIterator)
        /// to check resultant values and throw appropriate warning messages
        /// if calling code encounters an unexpected value.
        /// </summary>
        /// <param name="_lIndex"> This is the ordinal value of the surveyed point to be returned.</param>
        /// <returns name="ISurveyPoint"> This method returns an ISurveyPoint object.</returns>
        public ISurveyPoint GetItem(Int32 _lIndex)
        {
            // No bounds check: an index outside 0 to Size - 1 throws from the list indexer.
            // GetItem does not move the GetNext cursor.
            return m_pPointCollection[_lIndex];
        }//End GetItem()
        #endregion


        #region publicParameters
        /// <summary>
        /// This is the number of points in the collection.
        /// </summary>
        public Int32 Size
        {
            get { return m_pPointCollection.Count; }
        }//End Size
        #endregion


    }//End class EMSurveyPointIterator
}//End Namespace SvyDrv
