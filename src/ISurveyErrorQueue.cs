/*
 * Declares a dispatch-only COM error container with Push, Pop and IsEmpty; ordering and the result
 * of Pop on an empty container are left to implementations.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("AC17CF50-1F84-4292-AA94-EADF85AC64C4")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISurveyErrorQueue
	{
		bool IsEmpty();
		void Push( ISurveyError _pError );
		ISurveyError Pop();
	};
}
