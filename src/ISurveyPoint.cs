using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    /// <summary>
    /// This interface provides functions for interacting with the point
    /// related classes in the system:
    /// CrossSectionPoint, ProfilePoint and MiscShotPoint
    /// </summary>
    [Guid("D34F4BD8-8F03-4FB4-B1AD-A4303154072F")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISurveyPoint
	{
		/// <summary>
		/// One interface serves all three point kinds, so members that do not fit a kind must still
		/// return a value.
		/// </summary>
		double X { get;}
		double Y { get;}
		double Z { get;}
		string Code { get;}
		string CodeDescription { get;}
		int Id { get;}
        double VerticalAdjustment { get; }
		double Station { get;}
		string PointTag { get; }
		double LateralOffset { get; }
		double BaselineOffset { get; }
		double DepthWaterOver { get; }
		double DepthMudOver { get; }
		double DepthPipeline { get; }
		double WaterGroundSurfaceElevation { get; }
	};
}
