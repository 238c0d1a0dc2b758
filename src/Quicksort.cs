using System;
using System.Collections.Generic;

namespace SvyDrv
{
    // Implements IComparable interface.
    internal class SortNode : IEquatable<SortNode>, IComparable<SortNode>
    {
        public double dValue;
        public Object Item;

        /// <summary>
        /// Orders nodes by dValue only; Item plays no part, so equal values keep no guaranteed
        /// order in List.Sort.
        /// </summary>
        public int CompareTo(SortNode compareNode)
        {
            // A null value means that this object is greater.
            if (compareNode == null)
            {
                return 1;
            }
            else
            {
                return dValue.CompareTo(compareNode.dValue);
            }
        }

        public Boolean Equals(SortNode other)
        {
            if (other == null)
            {
                return false;
            }
            else 
            {
                return (dValue.Equals(other.dValue));
            }
        }
    }

    /// <summary>
    /// List.Sort is an unstable sort, so points with equal stations may come out in any order.
    /// </summary>
    internal static class Quicksort
    {
        // There is no need to implement Sort(), just use the in built Sort.
        public static void Sort(List<SortNode> _unSortedList)
        {
            _unSortedList.Sort();
        }
    }
}
