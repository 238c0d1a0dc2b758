/*
 * Declares a dispatch-only COM collection of area rings, read in sequence through Initialize and
 * GetNext or by position through GetItem.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("C7CBC622-7006-45A5-BFF6-6ADE9D05606A")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IAreaRingIterator
	{
		void Initialize();
		IAreaRing GetNext();
		IAreaRing GetItem(Int32 _lIndex);
		int Size{get;}
	};
}
