/*
 * Declares a read-only, dispatch-only COM survey area whose shape is one outer IAreaRing, with
 * inner rings reached through that ring, plus benchmark, gage, field book, date and water-surface
 * data.
 */
using System;
using System.Runtime.InteropServices;
namespace SvyDrv
{
    [Guid("AD36F640-7C7C-418F-BC40-C5E9D3FF52BC")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISurveyArea
	{
		IAreaRing AreaRing { get; }
		String AltName { get; }
		IVerticalControl Benchmark { get; }
		String FieldBook { get; }
		String PageNumber { get; }
		DateTime SurveyDate { get; }
		String Description { get; }
		IGage Gage { get; }
		double WaterSurfaceElevation { get; }
		DateTime WaterSurfaceTime { get; }
	};
}
