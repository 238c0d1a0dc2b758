/*
 * Declares a dispatch-only COM collection of equipment records, read in sequence with Initialize
 * and GetNext or by position with GetItem.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("76CFACB1-7A89-4C29-9485-5C739016A77C")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IEquipmentIterator
	{
		void Initialize();
		IEquipment GetNext();
		IEquipment GetItem(Int32 _lIndex);
		int Size{get;}
	};
}
