/*
 * Declares a dispatch-only COM collection of crew members, read in sequence with Initialize and
 * GetNext or by position with GetItem.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("087C53AA-2864-4C78-AE8B-AB9A667C2E81")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICrewMemberIterator
	{
		void Initialize();
		ICrewMember GetNext();
		ICrewMember GetItem(Int32 _lIndex);
		int Size{get;}
	};
}
