/*
 * Declares a read-only, dispatch-only COM error record: file name, line number, description, an
 * int severity, and two text forms, ToString and ToString2.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("B59CE03F-36E2-44F7-A8E9-E991DAE9106F")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISurveyError
	{
		string Filename { get;}
		int LineNumber { get;}
		string Description { get;}
		string ToString();
		string ToString2();
		int severity { get;}
	};
}
