/*
 * Declares a dispatch-only COM collection of cross sections, walked with Initialize and GetNext or
 * indexed through GetItem, with Size as the count.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("BC813994-1BC3-4B95-AA28-A96DA9572CE8")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICrossSectionIterator
	{
		void Initialize();
		ICrossSection GetNext();
		ICrossSection GetItem(Int32 _lIndex);
		int Size{get;}
	};
}
