/*
 * Declares a read-only, dispatch-only COM traverse: header strings such as job number, title and
 * comments, horizontal datum, epoch and accuracy, its date, projection and units, its points, and
 * an error queue of its own. ISurvey exposes one as Baseline.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    /// <summary>
    /// This interface defines the functions for the Traverse Class.
    /// </summary>
    [Guid("62C309AC-0304-4AFC-9C9D-6751FE18303B")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITraverse
	{
		string JobNumber{ get; }
		string OriginalFileName{ get; }
		string HorizontalDatum{ get; }
		string HorizontalEpoch{ get; }
		double HorizontalAccuracy{ get; }
		string HorizontalAccuracyClass{ get; }
		DateTime TraverseDate{ get ;}
		string FieldBook{ get; }
		string PageNumber{ get; }
		string Title{ get; }
		string Projection{ get; }
		string Units{ get; }
		ITraversePointIterator TraversePoints{get; }
		ISurveyErrorQueue Errors{ get; }
		string Comments{ get; }
    };
}
