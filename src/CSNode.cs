using System;

namespace SvyDrv
{
    /// <summary>
    /// Spline control node. Sorting and equality use only the parameter dValue. Item is the
    /// ordinate and is ignored in comparisons.
    /// </summary>
    class CSNode : IEquatable<CSNode>, IComparable<CSNode>
    {
        #region variableDeclarations

        /// <summary>
        /// The value of the node.
        /// </summary>
        public double Item;

        /// <summary>
        /// The parameter value of the node.
        /// </summary>
        public double dValue;
        #endregion variableDeclaractions


        #region publicmethods
        /// <summary>
        /// A comparison function used for sorting.
        /// </summary>
        public int CompareTo(CSNode compareNode)
        {
            // A null value means that this object is greater.
            if (compareNode == null)
            {return 1;}
            else
            {
                // Ordering by the parameter keeps List.Sort in CardinalSpline in ascending t.
                return this.dValue.CompareTo(compareNode.dValue);
            }//if...else

        }//End Compare To


        /// <summary>
        /// Used to determine equality of this object to another CSNode.
        /// </summary>
        /// <param name="other">The object to compare to this object.</param>
        /// <returns>Whether the data is equal or not.</returns>
        public bool Equals(CSNode other)
        {
            if (other == null)
            {
                return false;
            }//if(...)
            else
            {
                // Equality ignores Item, so List.Remove deletes any node at the same parameter.
                // Equals is not overridden, and neither is GetHashCode.
                return this.dValue.Equals(other.dValue);
            }
            
        }//Equals

        #endregion publicmethods
    }//End CSNode
}//End SvyDrv namespace
