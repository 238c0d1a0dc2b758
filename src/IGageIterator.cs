/*
 * Declares a dispatch-only COM collection of gages, read in sequence with Initialize and GetNext
 * or by position with GetItem.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv 
{
    [Guid("CFA0AA3F-A165-412C-81E3-89AF484424FE")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IGageIterator
	{
		void Initialize();
		IGage GetNext();
		IGage GetItem(Int32 _lIndex);
		int Size{get;}
	};
}
