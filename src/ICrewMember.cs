/*
 * Declares a dispatch-only, read-only COM crew member exposing just a name and an assignment
 * string.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("59A75D0F-EBE6-4409-AAE7-E92B44656084")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ICrewMember
	{
		string Name { get; }
		string Assignment {get;}
	};
}
