/*
 * Declares a dispatch-only COM collection of profile centerlines, walked with Initialize and
 * GetNext or indexed through GetItem, with Size as the count.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("5561C665-D348-4B0B-941F-A98B28076372")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IProfileCenterlineIterator
	{
		void Initialize();
		IProfileCenterline GetNext();
		IProfileCenterline GetItem(Int32 _lIndex);
		int Size{get;}
	};
}
