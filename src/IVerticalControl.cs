/*
 * Declares a read-only, dispatch-only COM vertical control: name, position, documented and
 * measured elevations with an adjustment, datum, epoch, condition, PID, survey date, field book
 * page, tidal relationships and geoid. IsPermanent is a method, not a property, so clients call it
 * rather than read it.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("AB8D0563-C9FF-42B0-B9F1-3BD1818BFD66")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IVerticalControl
	{
		string Name { get; }
		double Northing { get; }
		double Easting { get; }
		double DocumentedElevation { get; }
		string VerticalDatum { get; }
		string Epoch { get; }
		string Condition { get; }
		double MeasuredElevation { get; }
		string PID { get; }
		string Description { get; }
		bool IsPermanent();
		double Adjustment { get; }
		DateTime SurveyDate { get; }
        string FieldBook { get; }
        string PageNumber { get; }
		double LocalMeanSeaLevelRelationship { get; }
		double MeanLowerLowWaterRelationship { get; }
		string NationalTidalDatumEpoch { get; }
		string Geoid { get; }
	};
}
