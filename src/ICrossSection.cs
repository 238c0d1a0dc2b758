/*
 * Declares a read-only, dispatch-only COM cross section: its point iterator, start and stop
 * coordinates, station, range and alternate names, a linked benchmark and gage, water-surface
 * readings, survey date, grid and geodetic azimuths, and the baseline intersection point.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("5DE7EDA0-6562-4534-88A6-DB1CD8229C54")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICrossSection
	{
		ISurveyPointIterator Points{ get; }
		double StartX { get; }
		double StartY { get; }
		double StopX { get; }
		double StopY { get; }
		double Station { get; }
		string RangeName { get; }
		string AltName { get; }
		IVerticalControl Benchmark { get; }
		IGage Gage { get; }
		string FieldBook { get; }
		string PageNumber{ get; }
		double WaterSurfaceElevation { get; }
		DateTime WaterSurfaceTime { get; }
		DateTime SurveyDate { get; }
		string Description { get; }
		double GridAzimuth { get; }
		double GeodeticAzimuth { get; }
		double BaselineIntersectX { get; }
		double BaselineIntersectY { get; }
	};
}
