/*
 * Declares a read-only, dispatch-only COM profile centerline shaped like ICrossSection, but with
 * only a start point and no stop point, range name, azimuths or baseline intersection.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("A4381C33-604E-44AC-AF04-FE07A827D284")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IProfileCenterline
	{
		ISurveyPointIterator Points{ get; }
		double StartX { get; }
		double StartY { get; }
		double Station { get; }
		string AltName { get; }
		IVerticalControl Benchmark { get; }
		IGage Gage { get; }
		string FieldBook { get; }
		string PageNumber{ get; }
		double WaterSurfaceElevation { get; }
		DateTime WaterSurfaceTime { get; }
		DateTime SurveyDate { get; }
		string Description { get; }
	};
}
