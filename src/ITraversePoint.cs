/*
 * Declares a read-only, dispatch-only COM traverse point that carries measured and adjusted angle
 * and distance, forward and back geodetic azimuths, plane distance and azimuth, scale factor,
 * convergence, latitude and longitude, northing and easting, and station and names.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("DC2ED222-9A89-407E-9ED7-6D87ACBEC328")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITraversePoint
	{
        int TraversePointId { get; }
        double AdjustedAngle { get; }
        double AdjustedDistance { get; }
		double BackGeodeticAzimuth { get; }
		double ScaleFactor { get; }
		double Convergence { get; }
		double Latitude { get; }
		double Longitude { get; }
		double Northing { get; }
		double Easting { get; }
		double Station { get; }
		string StationName { get; }
		string AltName { get; }
		double MeasuredAngle { get; }
		double MeasuredDistance { get; }
		double ForwardGeodeticAzimuth { get; }
		double PlaneDistance { get; }
		double PlaneAzimuth { get; }
	};
}
