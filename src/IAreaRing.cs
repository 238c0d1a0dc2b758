/*
 * Declares a dispatch-only COM area ring: its survey points plus inner rings of the same type, so
 * rings can nest.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("4F6B7141-9F54-4624-997D-555D65BD7950")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IAreaRing
	{
        ISurveyPointIterator SurveyPoints { get; }
        IAreaRingIterator InternalRings { get; }
	};
}
