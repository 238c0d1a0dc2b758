/*
 * Declares a dispatch-only COM collection of traverse points, walked with Initialize and GetNext
 * or indexed through GetItem, with Size as the count.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("560C2D14-64AF-4A14-A705-618095658F93")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITraversePointIterator
	{
        int Size { get; }
		void Initialize();
		ITraversePoint GetNext();
		ITraversePoint GetItem(Int32 _lIndex);
    };
}
