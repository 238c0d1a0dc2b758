/*
 * Declares a read-only, dispatch-only COM gage: water-surface elevation, name, northing and
 * easting, code, measurement date, local mean sea level and mean lower low water references,
 * description, field book page and a linked benchmark.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("77CFACB1-7A89-4C29-9485-5C739016A77C")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IGage
	{
		double WaterSurfaceElevation { get;}
        string Name { get; }
		double Northing { get; }
		double Easting { get; }
		string Code { get; }
        DateTime MeasurementDate { get; }
		double LocalMeanSeaLevelReference { get; }
		double MeanLowerLowWaterReference { get; }
		string Description { get; }
		string FieldBook { get; }
		string PageNumber { get; }
		IVerticalControl Benchmark { get; }

	};
}
