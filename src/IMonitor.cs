/*
 * Declares a dispatch-only COM interface for error reporting: a read-only file name, a settable
 * line number, an AppendError method taking text, and an error queue.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("A6381C33-604E-44AC-AF04-FE07A827D284")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMonitor
	{
		string Filename { get; }
        int LineNumber { get; set; }
		void AppendError( string _strError );
		ISurveyErrorQueue errorQueue {get;}
	};
}
