/*
 * Declares the top-level survey object handed to COM clients: header strings and dates,
 * coordinate-system and accuracy values, and iterators over cross sections, profiles, shots,
 * areas, vertical controls, gages, crew, equipment and weather. It also carries the baseline
 * traverse, an error queue, pipeline and consultant contact strings, and lookups for custom codes.
 * Only getters and two query methods are declared, so clients cannot change a survey through this
 * interface.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    // the "dual" means that this interface can be used by Visual Basic's "late-binding"
    [Guid("128D02D8-0A78-42EE-A262-5742ADD2BE9E")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISurvey
	{
		/// <summary>
		/// Because the interface is dual, its members also form a vtable in declaration order, so
		/// inserting, removing or reordering members breaks early-bound clients built against it.
		/// </summary>
		string JobNumber { get; }
		string Title{ get; }
		string Comments{ get; }
		string OriginalFileName{ get; }
		string Contractor{ get; }
		string HorizontalDatum{ get; }
		string VerticalDatum{ get; }
		string Epoch{ get; }
		string Location{ get; }
		string SurveyOrder{ get;}
		ICrossSectionIterator CrossSections{get;}
		IProfileCenterlineIterator ProfileCenterlines{get;}
		DateTime SurveyDate{get;} 
        DateTime SurveyStartDate { get; }
		DateTime SurveyEndDate{get;}
		IMiscShotPointIterator MiscShotPoints{get;}
		ISurveyAreaIterator Areas{get;}
		string Units{get;}
		string Projection{get;}
		IVerticalControlIterator VerticalControls{get;}
		IGageIterator Gages{get;} 
		ISurveyErrorQueue Errors{get;}
		string FieldBook{get;}
		string PageNumber{get;}
		ICrewMemberIterator CrewMembers{get;}
		IEquipmentIterator Equipment{get;}
		IWeatherIterator Weather{get;}
		ITraverse Baseline{get;}
		string BaselineFileName{get;}
		double CombinedScaleFactor{get;}
		string version{get;}
		string HorizontalEpoch{get;}
		string HorizontalAccuracyClass{get;}
		double VerticalAccuracy{get;}
		string ParishName{get;}
		string ContractNumber{get;}
		double HorizontalAccuracy{get;}
		string VerticalAccuracyClass{get;}
		string QuadName{get;}
		/// <summary>
		/// Custom codes are looked up by a string key; HasCustomCode lets a caller test for a code
		/// before reading its value with GetCustomCode.
		/// </summary>
		string GetCustomCode(string _code);
		bool HasCustomCode(string _code);
		// pipeline and consultant info
		string PipelineOwnerCompany{get;}
		string PipelineAddress1{get;}
		string PipelineAddress2{get;}
		string PipelineCity{get;}
		string PipelineState{get;}
		string PipelineZip{get;}
		string PipelinePointOfContact{get;}
		string PipelinePocEmail{get;}
		string PipelinePocPhone{get;}
		string ConsultantCompany{get;}
		string ConsultantAddress1{get;}
		string ConsultantAddress2{get;}
		string ConsultantCity{get;}
		string ConsultantState{get;}
		string ConsultantZip{get;}
		string ConsultantPointOfContact{get;}
		string ConsultantPocEmail{get;}
		string ConsultantPocPhone{get;}
		string Geoid {get;}
	};
}
