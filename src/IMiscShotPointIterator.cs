/*
 * Declares a dispatch-only COM collection of miscellaneous shots, walked with Initialize and
 * GetNext or indexed through GetItem, with Size as the count.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("A4581C33-604E-44AC-AF04-FE07A827D284")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IMiscShotPointIterator
	{
		void Initialize();
		IMiscShotPoint GetNext();
		IMiscShotPoint GetItem(int _lIndex);
		int Size{get;}
	};
}
