/*
 * Computes a station value for each vertex of a profile centerline and caches the results in
 * m_aStationMap, rebuilding them on demand after Baseline or Profile changes. Without a baseline,
 * stations are running plan distances along the centerline, starting from the profile's own
 * Station. With a baseline traverse, a Locator tags each centerline vertex with its nearest
 * traverse point. Traverse points are then projected onto nearby centerline segments to pair known
 * stations with distances along the centerline, and a cardinal spline through those pairs gives
 * every vertex a station. When nothing projects, backupSpline pairs the centerline's two ends with
 * stations taken from traverse legs instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv {

    [System.Runtime.InteropServices.Guid("B1D2BAD5-C12D-4A0F-AA94-6E1FF3123AB9")]

    public class StationCalculator {

        private const string m_strModuleFileName = "E:\\development\\Source\\SurveyDrivers\\StationCalculator.cls";

        /// <summary>
        /// Holds the traverse points, each tagged with its order in the traverse.
        /// BuildSplineStationing matches the index that FindClosestPoint returns against its own
        /// traverse counter.
        /// </summary>
        private Locator m_pLoc;

        private Locator m_pProLoc;

        private IProfileCenterline m_pProfile;

        private ITraverse m_pTraverse;

        /// <summary>
        /// Holds one station per profile point, in the order of Profile.Points.
        /// </summary>
        private double[] m_aStationMap;

        /// <summary>
        /// Set whenever Baseline or Profile is assigned. While it is set, GetStation rebuilds the
        /// map before reading it.
        /// </summary>
        private bool m_bDirty;

        public StationCalculator() {
			
            this.m_pLoc = new Locator();
            this.m_pProLoc = new Locator();
            
            this.m_pTraverse = null;

            this.m_bDirty = true;
        }


        
        public ITraverse Baseline {
            get {
                return this.m_pTraverse;
            }
            set {
                this.m_pTraverse = value;

                m_bDirty = true;

                // m_pLoc is loaded only at assignment, so later changes to the traverse are not
                // seen until Baseline is set again. The loop reads from wherever the iterator's
                // cursor stands, since Initialize is not called first. Assigning null leaves
                // m_pLoc unchanged, but the plain path then ignores it.
                if (value != null)
                {
                    this.m_pLoc.RemoveAllPoints();
                    ITraversePointIterator pTraversePoints = value.TraversePoints;
                    ITraversePoint pTraversePoint = pTraversePoints.GetNext();
                    int lIndex = 0;
                    while (pTraversePoint != null)
                    {
                        this.m_pLoc.AddPoint(pTraversePoint.Easting, pTraversePoint.Northing, lIndex);
                        pTraversePoint = pTraversePoints.GetNext();
                        lIndex ++;
                    }
                }
            }
        }

        
        public IProfileCenterline Profile {
            get {
                return this.m_pProfile;
            }
            set {
                this.m_pProfile = value;
                this.m_bDirty = true;
            }
        }

        public double Distance(double _x1, double _y1, double _x2, double _y2) {
            return System.Math.Sqrt((_x2 - _x1) * (_x2 - _x1) + (_y2 - _y1) * (_y2 - _y1));
        }

        /// <summary>
        /// Returns running plan distances along the centerline, starting from the given value:
        /// points (0,0), (3,4) and (6,8) with a start of 100 give 100, 105 and 110. Points are read
        /// by GetItem, so the GetNext step only moves the iterator. An empty centerline throws
        /// IndexOutOfRangeException.
        /// </summary>
        private double[] GenerateDistanceArray(IProfileCenterline _pCenterline, double _dStartDistance = 0.0){
            
            ISurveyPointIterator pPoints;
            double dTotalDistance = _dStartDistance;

            pPoints = _pCenterline.Points;
            double[] dDistances = new double[pPoints.Size];

            pPoints.GetNext();
            dDistances[0] = _dStartDistance;

            for (int i = 1; i < pPoints.Size; ++i) {
                ISurveyPoint pCurrent = pPoints.GetItem(i - 1);
                ISurveyPoint pNext = pPoints.GetItem(i);
                dTotalDistance += Distance(pCurrent.X, pCurrent.Y, pNext.X, pNext.Y);
                dDistances[i] = dTotalDistance;
            }

            return dDistances;
        }

        /// <summary>
        /// Returns the records whose nearest traverse point has the given index, in the order they
        /// appear in the array, or null when there are none. Counting first sizes the result
        /// exactly: records for indexes 2, 0 and 2 filtered by 2 give the first and third.
        /// </summary>
        private OffsetStruct[] FilterOffsetStructs(SortNode[] _pOffsets, int _lBaselinePointIndex){
            OffsetStruct[]      pOffsetStructs = null;
            int      lCount = 0;


            for(int i = 0; i < _pOffsets.Length; ++i){
                OffsetStruct aStruct = (OffsetStruct)_pOffsets[i].Item;
                if (_lBaselinePointIndex == aStruct.m_lBaselinePointId) {
                    lCount++;
                }
            }

	        if (lCount > 0) {
                pOffsetStructs = new OffsetStruct[lCount];
                int counter = 0;
		        for(int i=0;i < _pOffsets.Length;i++){

                    OffsetStruct aStruct = (OffsetStruct)_pOffsets[i].Item;
                    if(_lBaselinePointIndex == aStruct.m_lBaselinePointId){
                        pOffsetStructs[counter] = (OffsetStruct)_pOffsets[i].Item;
                        counter ++;
                    }
		        }
	        }	

		    return pOffsetStructs;
        }

        /// <summary>
        /// Returns how far the middle point projects along the segment from origin to P2, as a
        /// fraction: 0 at origin, 1 at P2. Origin (0,0), P2 (10,0) and point (4,3) give 40 / 100 =
        /// 0.4. A zero-length segment returns 9.999999e+6, which fails every 0-to-1 range test.
        /// </summary>
        private double dot(double _dOrigin_X, double _dOrigin_Y, double _dP1_X, double _dP1_Y, double _dP2_X, double _dP2_Y) {
		    double dPositionOnSegment = (_dP1_X - _dOrigin_X) * (_dP2_X - _dOrigin_X) + (_dP1_Y - _dOrigin_Y) * (_dP2_Y - _dOrigin_Y);
		    double dLenP2 = (_dP2_X - _dOrigin_X) * (_dP2_X - _dOrigin_X) + (_dP2_Y - _dOrigin_Y) * (_dP2_Y - _dOrigin_Y);
		
		    if (dLenP2 == 0.0) {
			    dPositionOnSegment = 9.999999e+6; //makes sure this is not used.
		    } else {
			    dPositionOnSegment /= dLenP2;
		    }

		    return dPositionOnSegment;
	    }

        /// <summary>
        /// The smallest projected distance wins, with the earliest taken on ties, and an empty list
        /// gives null. maxStat mirrors this for the largest distance.
        /// </summary>
        private StationStruct minStat(List<StationStruct> _c) {
		    StationStruct aRetVal = null;

            if (_c.Count != 0)
            {
                aRetVal = _c[0];

                foreach (StationStruct val in _c)
                {
                    if (val.ProjectedDistance < aRetVal.ProjectedDistance)
                    {
                        aRetVal = val;
                    }
                }
            }
		
		    return aRetVal;
	    }

	    private StationStruct maxStat(List<StationStruct> _c) {
		    StationStruct aRetVal = null;
            if (_c.Count != 0)
            {

                aRetVal = _c[0];
                foreach (StationStruct val in _c)
                {
                    if (val.ProjectedDistance > aRetVal.ProjectedDistance)
                    {
                        aRetVal = val;
                    }
                }
            }
		    return aRetVal;
	    }

        


        /// <summary>
        /// Stations here are the profile's own Station plus the running plan length, one per
        /// vertex.
        /// </summary>
        private void BuildPlaneStationing(){
            double[] dDistances = this.GenerateDistanceArray(this.m_pProfile, this.m_pProfile.Station);
            this.m_aStationMap = new double[this.Profile.Points.Size];

            if (dDistances.Length != this.m_aStationMap.Length)
            {
                throw new Exception("Array and outmap not the same size");
            }

            for (int i = 0; i < dDistances.Length; i++ )
            {
                this.m_aStationMap[i] = dDistances[i];
            }
        }

        /// <summary>
        /// m_bDirty is cleared only after a build succeeds. When a build throws, the exception
        /// reaches the caller and the next GetStation tries again.
        /// </summary>
        public void BuildStationing() {
            if (this.Baseline == null) {
                BuildPlaneStationing();
            }
            else {
                BuildSplineStationing();
            }
            
            this.m_bDirty = false;
        }

	    /// <summary>
	    /// Pairs known traverse stations with distances along the centerline and fits a spline from
	    /// distance to station. Each centerline vertex is first tagged with its nearest traverse
	    /// point. Then every traverse point is projected onto the segments of the vertices tagged
	    /// with it, and each projection that lands inside a segment gives a pair. The
	    /// CardinalSpline through these pairs and two padding points is evaluated at every vertex
	    /// distance, with linear extension beyond the paired range.
	    /// </summary>
	    private void BuildSplineStationing(){ 
            double dTraverseStation, dPreviousDotValue;
            CardinalSpline pInterpolator;
            ISurveyPointIterator pPoints;
            ISurveyPoint pCurrent = null;
            double dVertexDistance = -1.0;
            double[] dProfileDistances;
            ITraversePointIterator pTraversePoints;
            ITraversePoint pTraversePoint;
            double dProfileLength;
            int lBaselinePointIndex;
            SortNode[] pSorted;
            OffsetStruct[] pOffsetStructs;
            double dDotValue;
            ISurveyPoint P1;
            ISurveyPoint P2;
            double dPosOnProfileWGPS;
            StationStruct pStationStruct;
            List<StationStruct> pStationStructs = new List<StationStruct>();

            pPoints = this.m_pProfile.Points;
            pSorted = new SortNode[pPoints.Size];

            pCurrent = pPoints.GetNext();

            int lCount = 0;

	        //find the closest GPP point for each profile points
	        while (pCurrent != null) {
		        // FindClosestPoint writes the distance to that traverse point into
		        // dVertexDistance, which becomes both the record's distance and its sort value.
		        lBaselinePointIndex = this.m_pLoc.FindClosestPoint(pCurrent.X, pCurrent.Y, ref dVertexDistance);
		
                OffsetStruct pOffsetStruct = new OffsetStruct();
                pOffsetStruct.m_lBaselinePointId =  lBaselinePointIndex;
                pOffsetStruct.m_dDistance        = dVertexDistance;
                pOffsetStruct.m_lInputPointId    = lCount;

                SortNode pSortNode = new SortNode();
                pSortNode.dValue = dVertexDistance;
                pSortNode.Item = pOffsetStruct;

                pSorted[lCount] = pSortNode;
		
		        pCurrent = pPoints.GetNext();

                lCount++;
	        } 

            List<SortNode> c = pSorted.ToList<SortNode>();

            Quicksort.Sort(c);

            // Distances start at 0 here, not at Profile.Station, because they are spline inputs
            // rather than stations.
            dProfileDistances = this.GenerateDistanceArray(this.m_pProfile, 0.0);

            dProfileLength = dProfileDistances[dProfileDistances.Length-1];

            // dPreviousDotValue holds the previous dot value. Its very negative start keeps the
            // first entry out of the gap branch.
            dPreviousDotValue = -9.999999e+006;

            // lCount counts traverse points in the order the Baseline setter loaded them into
            // m_pLoc, so it matches the indexes stored in the records.
            pTraversePoints = this.m_pTraverse.TraversePoints;

            pTraversePoint = pTraversePoints.GetNext();
            lCount = 0;
	        //find position of line from BP(i) to BP(i+1) the continueing profile point projects onto
	        while(pTraversePoint != null){
                dTraverseStation = pTraversePoint.Station;

		        //get the profile points that are closest to the current baseline point
                pOffsetStructs = FilterOffsetStructs(pSorted, lCount);
                
		        // as long as we have at least one point assigned to the current baseline point
                if (pOffsetStructs != null && pOffsetStructs.Length > 0)
                {
                    // A vertex normally supplies the segment that starts at it, while the last
                    // vertex supplies the segment that ends at it.
                    for (int index = 0; index < pOffsetStructs.Length; index++)
                    {
                        //"if the segment currently being evaluated is the one connecting the last vertice in the centerline tho this vertice
                        //a special condition must be applied when using the baseline dot product formula
                        if (pOffsetStructs[index].m_lInputPointId + 1 == this.m_pProfile.Points.Size)
                        {
                            //calculate the station value by using the segment connecting the pojection point to the last vertice
                            //The user most likely intended for the centerline to be longer than it actually is, so this should probably not be handled automatically
                            // by extending the alignment here
                            P1 = this.m_pProfile.Points.GetItem(pOffsetStructs[index].m_lInputPointId - 1);
                            P2 = this.m_pProfile.Points.GetItem(pOffsetStructs[index].m_lInputPointId);

                        }
                        else
                        {
                            OffsetStruct bstruct = pOffsetStructs[index];
                            P1 = this.m_pProfile.Points.GetItem(bstruct.m_lInputPointId);
                            P2 = this.m_pProfile.Points.GetItem(bstruct.m_lInputPointId + 1);
                        }

				        //dot_value is how far the baseline point projects along the profile segment
				        //connecting P1 to P2
                        double pX = pTraversePoint.Easting;
                        double pY = pTraversePoint.Northing;
                        dDotValue = this.dot(P1.X, P1.Y, pX, pY, P2.X, P2.Y);

				
				        if (dDotValue >= 0.0 && dDotValue <= 1.0) { //test for if the baseline point projects onto the profile segment

					        // The fraction becomes a distance along the whole centerline, placed
					        // between the running distances of the segment's ends: ends at 50 and
					        // 70 with a dot of 0.25 give 55.
					        if (pOffsetStructs[index].m_lInputPointId + 1 < this.m_pProfile.Points.Size) {
						        dPosOnProfileWGPS = dProfileDistances[pOffsetStructs[index].m_lInputPointId] + dDotValue * (dProfileDistances[pOffsetStructs[index].m_lInputPointId + 1] - dProfileDistances[pOffsetStructs[index].m_lInputPointId]);
					        } else {
						        // P1 is the point before the last one, so with the last two distances 20
						        // and 30 and a dot of 0.4 this gives 20 + 0.4 × 10 = 24.
						        dPosOnProfileWGPS = dProfileDistances[pOffsetStructs[index].m_lInputPointId - 1] + dDotValue * (dProfileDistances[pOffsetStructs[index].m_lInputPointId] - dProfileDistances[pOffsetStructs[index].m_lInputPointId - 1]);
					        }
					
                            // A traverse point may produce several pairs when it projects onto
                            // more than one segment.
                            pStationStruct = new StationStruct();

                            pStationStruct.Station = dTraverseStation;
                            pStationStruct.ProjectedDistance = dPosOnProfileWGPS;

                            pStationStructs.Add(pStationStruct);
                        }
                        else if (dPreviousDotValue > 1.0 && dDotValue < 0.0){
					        // Here the previous projection ran past its segment's end and this one
					        // falls before its segment's start, so the traverse point lies in the
					        // gap at a bend and is paired with the segment's start vertex.
					        // dPreviousDotValue is not reset between traverse points, so the
					        // previous value may belong to another one.
					        pStationStruct = new StationStruct();

                            pStationStruct.Station = dTraverseStation;
                            pStationStruct.ProjectedDistance = dProfileDistances[pOffsetStructs[index].m_lInputPointId];

                            pStationStructs.Add(pStationStruct);
                        }

				        dPreviousDotValue = dDotValue;
                    } //End pOffsetStructs loop
		        }

                // Get Next Station
                pTraversePoint = pTraversePoints.GetNext();
                // lCount advances even when no vertex was tagged with this traverse point.
                lCount++;
            }

	
	        // Sometimes a profile is not projected onto the traverse.
	        // Recalculate station valuse based on parallel alignments
	        if ( pStationStructs.Count == 0 )
	        {
	            // Get pStationStructs
	            backupSpline( dProfileLength, ref pStationStructs );
	
	            // The fallback can also produce nothing, for example when no traverse leg takes
	            // the centerline's start within its range. The error then leaves m_aStationMap
	            // unchanged and m_bDirty set.
	            if ( pStationStructs.Count == 0 )
	            {
                    throw new Exception(Constants.SurveyErrorCode.ERROR_INVALID_BASELINE_CALCULATION + "SvyDrv.StationCalculator.BuildSplineStationing  Unable to project baseline on centerline. Centerline may be located too far away. Usually this is because the baseline is associated with the wrong centerline or baseline and centerline coordinate reference system do not match.");
	            }
	        }
	
	        // interpolate distances and station values here
	        StationStruct pMinStation;
            StationStruct pMaxStation;

            pInterpolator = new CardinalSpline();
            this.m_aStationMap = new double[this.Profile.Points.Size];

	        // Calculate a range for the projected values
	        // We need a wider range to make the spline curve
	        // more gradually
	
	        // Get Min
	        pMinStation = this.minStat(pStationStructs);
	        // Get Max
	        pMaxStation = this.maxStat(pStationStructs);
	
	        // Add a little padding on both ends
	        pInterpolator.AddPoint(pMinStation.ProjectedDistance-1.0, pMinStation.Station-1.0);
	        // The padding points lie 1 beyond the extreme pairs in both distance and station:
	        // extremes (10, 1200) and (90, 1280) give (9, 1199) and (91, 1281).
	        pInterpolator.AddPoint(pMaxStation.ProjectedDistance + 1.0,pMaxStation.Station+1.0);
	        pInterpolator.Tension = 0.000000;

	        // Execute Spline 
	        for (int i=0; i<pStationStructs.Count; ++i) {
                pInterpolator.AddPoint(pStationStructs[i].ProjectedDistance, pStationStructs[i].Station);
	        }
	
	        // Calculate Station based on projected distance for each profile point
	        for(int i = 0; i < dProfileDistances.Length; ++i) {
		
                double dStation, dThisDistance;

                dThisDistance = dProfileDistances[i];

                // dProfileLength cancels, so outside the paired range the station changes by
                // exactly the distance: a vertex at 5 with the smallest pair at (10, 1200) gets
                // 1195.
                if (dThisDistance < pMinStation.ProjectedDistance)
                {
                    dStation = pMinStation.Station + dProfileLength * (dThisDistance - pMinStation.ProjectedDistance) / dProfileLength;
                }
                else if (dThisDistance > pMaxStation.ProjectedDistance)
                {
                    dStation = pMaxStation.Station + dProfileLength * (dThisDistance - pMaxStation.ProjectedDistance) / dProfileLength;
                }
                else
                {
                    // Only distances between the extreme pairs reach the spline, so the padding
                    // points shape its ends but are never evaluated directly.
                    dStation = pInterpolator.Evaluate(dThisDistance); //an interpolated value from previously calcuting station and projection coordinates to centerline
                }

                this.m_aStationMap[i] = dStation; //save to m_aStationMap
	        }
        }
        #region backup_spline

        /// <summary>
        /// Fallback pairing for when no traverse point projects onto the centerline. Two iterators
        /// from TraversePoints, the second stepped once more, give pBP and pBaselinePoint as the
        /// ends of each leg. When the centerline's first vertex projects within a leg, the stations
        /// of the first and last vertices are interpolated from the leg's end stations and paired
        /// with distances 0 and the full length. For a leg from 1000 to 1100 with fractions 0.2 and
        /// 0.9, this gives (0, 1020) and (length, 1090).
        /// </summary>
        private void backupSpline(double _dProfileLength, ref List<StationStruct> _splineMap){
            StationStruct pStationStruct;

            ITraversePointIterator pTraversePoints = this.m_pTraverse.TraversePoints;

            ITraversePoint pBP = pTraversePoints.GetNext();

            ITraversePointIterator pBaselinePoints = this.m_pTraverse.TraversePoints;
            ISurveyPointIterator pProfilePoints;

            ITraversePoint pBaselinePoint;
            ISurveyPoint pProfilePointStart, pProfilePointEnd;

            pBaselinePoint = pBaselinePoints.GetNext();

            pBaselinePoint = pBaselinePoints.GetNext();
		
		    //project profile vertices onto current leg of baseline traverse
		    while(pBaselinePoint != null){
                pProfilePoints = this.m_pProfile.Points;
			    pProfilePointStart = pProfilePoints.GetNext();
			    pProfilePointEnd = pProfilePoints.GetItem(pProfilePoints.Size - 1);

                double dStartStation, dEndStation;
                double dPosOnProfile = this.dot(pBP.Easting,
									        pBP.Northing,
									        pProfilePointStart.X,
									        pProfilePointStart.Y,
									        pBaselinePoint.Easting,
									        pBaselinePoint.Northing);

			    // Project First Station
			    if (dPosOnProfile >= 0.0 && dPosOnProfile <= 1.0) {
				    dStartStation = pBP.Station + dPosOnProfile * ( pBaselinePoint.Station - pBP.Station);

				    // Project Last Station
			        dPosOnProfile = this.dot(pBP.Easting,
									        pBP.Northing,
									        pProfilePointEnd.X,
									        pProfilePointEnd.Y,
									        pBaselinePoint.Easting,
									        pBaselinePoint.Northing);
				    // The last vertex is not range-checked, so dEndStation may fall outside the
				    // leg's stations.
				    dEndStation = pBP.Station + dPosOnProfile * ( pBaselinePoint.Station - pBP.Station);

				    pStationStruct = new StationStruct();
                    pStationStruct.ProjectedDistance = 0.0;
                    pStationStruct.Station = dStartStation;
                    
                    _splineMap.Add(pStationStruct);

				    pStationStruct = new StationStruct();
                    pStationStruct.ProjectedDistance = _dProfileLength;
                    pStationStruct.Station = dEndStation;

				    _splineMap.Add(pStationStruct);

                }

                pBP = pTraversePoints.GetNext();
                pBaselinePoint = pBaselinePoints.GetNext();
			
		    }
	
        }

        #endregion
        #region Public Members
         
        /// <summary>
        /// The build runs outside the try block, so its exceptions reach the caller. An empty map
        /// returns Constants.NULL_DOUBLE, while an out-of-range id is caught and returns 0.0, which
        /// looks like a real station of zero.
        /// </summary>
        public double GetStation(int _lProfilePointId) {

            if (this.m_bDirty) {
                this.BuildStationing();
            }
            try
            {
                if (this.m_aStationMap.Length < 1)
                {
                    return Constants.NULL_DOUBLE;
                }

                return this.m_aStationMap[_lProfilePointId];
            }
            catch (Exception)
            {
            }

            return 0.0;
        }
        #endregion
    }
}
