/*
 * Declares a dispatch-only COM collection of survey points, walked with Initialize and GetNext or
 * indexed through GetItem, with Size as the count.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("019AD4E0-E187-4F5B-BDD8-843F71F5C802")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISurveyPointIterator
	{
		void Initialize();
		ISurveyPoint GetNext();
        ISurveyPoint GetItem(Int32 _lIndex);
        int Size { get; }
	};
}
