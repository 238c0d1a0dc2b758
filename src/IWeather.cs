/*
 * Declares a read-only, dispatch-only COM weather observation. Every reading is a string, so the
 * type fixes no units or number format, while TimeStamp is a DateTime.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv 
{
    [Guid("5BEE52CE-B6A3-43E5-955A-7C5AFD4F6042")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWeather
	{
		string Temperature{ get; }
		string Pressure{ get; }
		string Humidity{ get; }
		string CloudConditions{ get; }
		string WindSpeed{ get; }
		string WindDirection{ get; }
		DateTime TimeStamp{ get; }
		string FieldBook { get; }
		string PageNumber { get; }
    };
}
