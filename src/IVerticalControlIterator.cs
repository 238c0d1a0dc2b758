/*
 * Declares a dispatch-only COM collection of vertical controls, walked with Initialize and GetNext
 * or indexed through GetItem, with Size as the count.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv 
{
    [Guid("8E7BE4E6-5DB4-444A-84E1-2BA2F3472A50")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IVerticalControlIterator
	{
        int Size { get; }
		void Initialize();
		IVerticalControl GetNext();
		IVerticalControl GetItem(Int32 _lIndex);
	};
}
