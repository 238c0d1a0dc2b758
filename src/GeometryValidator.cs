using System;
using SvyDrv.ClassModules;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("D7F30D78-3D05-4873-BFCE-4E97FC0E0377")]
    public class GeometryValidator
    {
        // This fcn is used b/c the SurveyAreaIterators are CP coordinates (in DDM) and are not 
        // in the full coordinate notation.
        ///////////////////////////////////////////////////////////////////////////////
        //  '
        //  ' Description:  Determines whether a point lies within a survey area's boundary
        //  '               using standard computational geometry.
        //  '
        //  ' Input:        _dX, _dY  (coordinates of the point - in CP coord sys)
        //  '
        //  ' Output:       True or False
        //  '---------------------------------------------------------------------------
        public Boolean IsPointInPolygon(Double _dX, Double _dY, ISurveyPointIterator piter)
        {
            Boolean bInside = false;
            double dMaxX = double.NaN;
            // With no vertices dMaxX stays NaN and the count stays 0, so the result is false.
            for (int lIdx = 0; lIdx < piter.Size; lIdx++)
            {
                if (lIdx == 0)
                {
                    dMaxX = piter.GetItem(0).X;
                }
                if (piter.GetItem(lIdx).X > dMaxX)
                {
                    dMaxX = piter.GetItem(lIdx).X;
                }
            }

            double dX1 = _dX;
            double dY1 = _dY;
            double dX2 = dMaxX + 500.0;
            double dY2 = _dY;
            double dAX;
            double dAY;
            double dBX;
            double dBY;

            int lNextCnt;
            int lIntersectCount = 0;

            for ( int lCnt = 0; lCnt < piter.Size; lCnt++ )
            {
                dAX = piter.GetItem(lCnt).X;
                dAY = piter.GetItem(lCnt).Y;

                lNextCnt = lCnt + 1;
                if( lNextCnt == piter.Size )
                {
                    lNextCnt = 0;
                }
      
                dBX = piter.GetItem(lNextCnt).X;
                dBY = piter.GetItem(lNextCnt).Y;

                // The ray goes first: DoLinesIntersect applies its half-open end test to the second
                // segment, so a ray through a vertex counts only one of the two edges meeting there.
                if( DoLinesIntersect( dX1, dY1, dX2, dY2, dAX, dAY, dBX, dBY ).Intersected )
                {
                    lIntersectCount++;
                }
            }

            // An odd number of intersections means that the point lies inside the area
            if( (lIntersectCount % 2) == 1 )
            {
                bInside = true;
            }

            return bInside;
        }

        ///////////////////////////////////////////////////////////////////////////////
        //  '
        //  ' Description:  Determines whether a line segment intersects another
        //  '               in the Cartesian plane.
        //  '
        //  ' Input:        _dAY - Y-coordinate of starting point of the first line segment
        //  '               _dAX - X-coordinate of starting point of the first line segment   
        //  '               _dBY - Y-coordinate of ending point of the first line segment      
        //  '               _dBX - X-coordinate of ending point of the first line segment      
        //  '               _dCX - X-coordinate of starting point of the second line segment  
        //  '               _dCY - Y-coordinate of starting point of the second line segment   
        //  '               _dDX - X-coordinate of ending point of the second line segment   
        //  '               _dDY - Y-coordinate of ending point of the second line segment
        //  '
        //  ' Output:       A result holding whether the line segments intersect and where
        //  '---------------------------------------------------------------------------
        //
        public LineIntersectionResult DoLinesIntersect(double _dAx, double _dAy, double _dBx, double _dBy, double _dCx, double _dCy, double _dDx, double _dDy)
        {
            double dLength;
            double dSinTheta;
            double dCosTheta;
            double dHelp;
            double dJx;
            LineIntersectionResult result = new LineIntersectionResult();

            // Check whether either line segment is degenerate
            if( ( _dAx == _dBx ) && ( _dAy == _dBy ) )
            {
                return result;
            }
            if( ( _dCx == _dDx ) && ( _dCy == _dDy ) )
            {
                return result;
            }

            // Check whether any endpoint of one of the line segments lies on
            // the other line segment
            if( ( ( _dAx == _dCx ) && ( _dAy == _dCy ) ) ||
                ( ( _dBx == _dCx ) && ( _dBy == _dCy ) ) ||
                ( ( _dAx == _dDx ) && ( _dAy == _dDy ) ) ||
                ( ( _dBx == _dDx ) && ( _dBy == _dDy ) ) )
            {
                return result;
            }
           
            // Translate the system so that _dAX, _dAY is on the origin
            _dBx = _dBx - _dAx;
            _dBy = _dBy - _dAy;
            _dCx = _dCx - _dAx;
            _dCy = _dCy - _dAy;
            _dDx = _dDx - _dAx;
            _dDy = _dDy - _dAy;
          
            // Calculate the distance of A to B
            dLength = Math.Sqrt(_dBx * _dBx + _dBy * _dBy);
          
            // Determine the sinus and cosinus of the angle
            // of the line ab to the axes
            dSinTheta = _dBy / dLength;
            dCosTheta = _dBx / dLength;

            // Rotate the system so that AB is horizontal
            dHelp = (_dCx * dCosTheta + _dCy * dSinTheta);
            _dCy = _dCy * dCosTheta - _dCx * dSinTheta;
            _dCx = dHelp;
            dHelp = (_dDx * dCosTheta + _dDy * dSinTheta);
            _dDy = _dDy * dCosTheta - _dDx * dSinTheta;
            _dDx = dHelp;
          
            // Check whether the lines intersect
            if( (_dCy < 0) && (_dDy < 0) || 
                (_dCy >= 0) && (_dDy >= 0) )
            {
                return result;
            }

            // Calculate the intersection coordinates
            dJx = _dDx + (_dCx - _dDx) * _dDy / (_dDy - _dCy);

            // Check whether the intersection is within the segment
            if( (dJx < 0) || (dJx > dLength) )
            {
                return result;
            }

            // Maps the crossing back: distance along AB times its direction, plus the original A,
            // which is still held in _dAx/_dAy.
            double dIntersectX = _dAx + dJx * dCosTheta;
            double dIntersectY = _dAy + dJx * dSinTheta;
            result.Init( dIntersectX, dIntersectY, true);
            
            return result;
        }
    }

    
}
