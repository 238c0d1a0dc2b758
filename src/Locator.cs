using System;
using System.Collections.Generic;
namespace SvyDrv
{
	/// <summary>
	/// Keeps a flat list of points and answers nearest-point queries by a linear scan, so each
	/// query costs time proportional to the number of points.
	/// </summary>
	class Locator
	{
		protected List<LocatorNode> m_pPoints;

		public Locator()
		{
			m_pPoints = new List<LocatorNode>();
		}

		/// <summary>
		/// Squared Euclidean distance; the square root is skipped because ordering by squared
		/// distance gives the same nearest point.
		/// </summary>
		private double Distance2(double _x1, double _y1, double _x2, double _y2)
		{
			return ((_x2-_x1)*(_x2-_x1)+(_y2-_y1)*(_y2-_y1));
		}

		public void RemoveAllPoints()
		{
			m_pPoints.Clear();
		}

		public void AddPoint(double _X, double _Y,int _ID)
		{
			LocatorNode pNode = new LocatorNode();
			pNode.X = _X;
			pNode.Y = _Y;
			pNode.Id = _ID;
			m_pPoints.Add(pNode);
		}

		
		/// <summary>
		/// Needs at least one point, since element 0 seeds the search. _Distance receives the
		/// squared distance; ties keep the earliest added point.
		/// </summary>
		public int FindClosestPoint(double _X, double _Y, ref double _Distance)
		{
			double d;
			double dDist = Distance2(m_pPoints[0].X, m_pPoints[0].Y, _X, _Y);
			int retVId = m_pPoints[0].Id;
			foreach (LocatorNode pNode in m_pPoints)
			{
				d = Distance2(pNode.X, pNode.Y, _X, _Y);
				if (d < dDist)
				{
					dDist = d;
					retVId = pNode.Id;
				}
			}
			_Distance = dDist;
			return retVId;
		}

		/// <summary>
		/// _N must not exceed the number of points, or the indexing into pSorter runs past the end.
		/// Slots beyond _N in the returned array stay 0.
		/// </summary>
		public int[] FindClosestNPoints(double _X, double _Y, double _N)
		{
			double d;
			List<SortNode> pSorter = new List<SortNode>();
			int[] pN = new int[m_pPoints.Count];
			
			//work flow...
			//loop thru
			//create a sortNode object and push distance and the object point into the node while looping
			//sort the nodes
			//return N closest nodes;
			foreach (LocatorNode pNode in m_pPoints)
			{
				//get the distance
				d = Distance2(pNode.X, pNode.Y, _X, _Y);

				SortNode pSortNode = new SortNode();
				pSortNode.dValue = d;
				pSortNode.Item = pNode;

				pSorter.Add(pSortNode);
			}

			//sort the pSorter
			Quicksort.Sort(pSorter);

			//pass back the closest N Sorter items
			for(int i =0;i<_N;i++)
			{
				LocatorNode pPoint = (LocatorNode)pSorter[i].Item;
				pN[i] = pPoint.Id;
			}

			return pN;
		}
	}
}
