/*
 * Declares a read-only, dispatch-only COM equipment record made of four strings: instrument,
 * serial number, model and description.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("A9AF5916-5C30-49F1-A776-98566A86FFE5")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IEquipment
	{
        string Instrument { get; }
		string SerialNumber { get; }
		string Model { get;}
		string Description { get; }
	};
}
