/*
 * Declares a dispatch-only COM collection of weather observations, read in sequence with
 * Initialize and GetNext or by position with GetItem, with Size giving the count.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace SvyDrv
{
    [Guid("85C02C60-91A1-4244-B5A7-356A258D97D8")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWeatherIterator
	{
        int Size { get; }
		void Initialize();
		IWeather GetNext();
		IWeather GetItem(Int32 _lIndex);
    };
}
