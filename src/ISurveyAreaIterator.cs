/*
 * Declares a dispatch-only COM collection of survey areas, read in sequence with Initialize and
 * GetNext or by position with GetItem.
 */
using System;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    [Guid("431E6869-FBA9-4866-9F2D-B45CC8210591")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface ISurveyAreaIterator
	{
		void Initialize();
		ISurveyArea GetNext();
		ISurveyArea GetItem(int _lIndex);
		int Size{get;}
	};
}
