/*
 * Declares a read-only, dispatch-only COM miscellaneous shot that wraps one ISurveyPoint and adds
 * a description, benchmark, gage, field book page, survey date and water-surface readings.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("A02F3389-37BA-443C-9373-6E75E5C847AC")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMiscShotPoint
	{
		ISurveyPoint Point{ get; }
		string Description{ get; }
		IVerticalControl Benchmark{ get; }
		string FieldBook{ get; }
		string PageNumber{ get; }
        DateTime SurveyDate { get; }
		IGage Gage{get;}
		double WaterSurfaceElevation{ get; }
        DateTime WaterSurfaceTime { get; }
	};
}
