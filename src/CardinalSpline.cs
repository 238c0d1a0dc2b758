using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace SvyDrv
{
    //Notes:
    //http://en.wikipedia.org/wiki/Cubic_Hermite_spline
    //http://mathworld.wolfram.com/CardinalSpline.html

    [Guid("BA8CED17-07D4-4632-8B6F-8CDA19374BF5")]
    public class CardinalSpline
    {
        #region variableDeclarations

        /// <summary>
        /// The tension of the spline.
        /// </summary>
        double m_dTension = 0.0;

        /// <summary>
        /// The control points 
        /// </summary>
        List<CSNode> m_lSplinePoints;

        #endregion variableDeclarations


        #region publicmethods

        /// <summary>
        /// Constructor
        /// </summary>
	    public CardinalSpline()
	    {
            // With tension 0, the tangents below are half the difference of the neighbours, the
            // Catmull-Rom case. With tension 1 every tangent becomes zero.
            m_dTension = 0.0;

            m_lSplinePoints = new List<CSNode>();
	    }//End CardinalSpline()


        /// <summary>
        /// Adds a control point to the spline.
        /// </summary>
        /// <param name="t">(In)(Read) The parametric value.</param>
        /// <param name="value">(In)(Read) The ordinate corresponding to the given parametric value.</param>
        public void AddPoint(double t, double value)
        {

            //initialize a spline point
            CSNode item = new CSNode();
            // Nodes are compared only on their parameter t, so a node with the same t as an
            // existing one counts as equal.
            item.dValue = t;
            item.Item = value;

            //remove it from the point collection       
            m_lSplinePoints.Remove(item);
            
            //Add the new parameter/value combination to the collection.            
            m_lSplinePoints.Add(item);

            //Sort the collection in ascending order of parametric values.
            m_lSplinePoints.Sort();

    }//End AddPoint()

        #endregion publicmethods


        #region publicparameters
        /// <summary>
        /// Holds the value for the tension of the spline.
        /// </summary>
        public double Tension
        {
            set { m_dTension = value; }
            get { return m_dTension; }
        }//End Tension
        #endregion publicparameters


        /// <summary>
        /// Evaluates the spline at the given parametric value.
        /// </summary>
        /// <param name="_tEval">(In)(Read) The parametric value at which to evaluate the spline.</param>
        /// <returns>The ordinate of the spline evaluated at the given parameter.</returns>
        public double Evaluate(double _tEval)
        {

            //Make sure the list of points is not null or empty.
            if (m_lSplinePoints == null
                || m_lSplinePoints.Count == 0
                )
            {
                // NaN means there are no control points to evaluate.
                return double.NaN;
            }//if(...)


            double dValue = double.NaN;

            //Allocate storage.
            double[] t = new double[2];
            double[] p = new double[4];
            double dt, dt2, dt3;
            double[] h = new double[4];
            double[] m = new double[2];



            // Outside the node range the value is clamped to the end ordinates. A single node
            // therefore gives a constant for every input.
            if (_tEval <= m_lSplinePoints[0].dValue)
            { dValue = m_lSplinePoints[0].Item; }
            else if (_tEval >= m_lSplinePoints[m_lSplinePoints.Count - 1].dValue)
            { dValue = m_lSplinePoints[m_lSplinePoints.Count - 1].Item; }
            else
            {
                //loop through the control point pairs
                for (int ip = 0; ip < m_lSplinePoints.Count; ip++)
                {            
                    //Provide the control points to evaluate this segement.
                    if (ip == 0)
                    {                      
                        // The first segment has no left neighbour, so its start tangent is zero.
                        p[0] = 0.0;
                        p[1] = m_lSplinePoints[ip].Item;
                        p[2] = m_lSplinePoints[ip + 1].Item;
                        // With only two nodes there is no third point, so both tangents are zero
                        // and the curve is a smooth-step between the two values.
                        p[3] = (m_lSplinePoints.Count > 2) ? m_lSplinePoints[ip + 2].Item : 0.0;

                        m[0] = 0.0;
                        m[1] = (m_lSplinePoints.Count > 2) ? .5 * (1.0 - m_dTension) * (p[3] - p[1]) : 0.0;
                    }
                    else if (ip == m_lSplinePoints.Count - 2)
                    {
                        // The last segment has no node after it, so its end tangent is zero.
                        p[0] = m_lSplinePoints[ip - 1].Item;
                        p[1] = m_lSplinePoints[ip].Item;
                        p[2] = m_lSplinePoints[ip + 1].Item;
                        p[3] = 0.0;

                        m[0] = 0.5 * (1.0 - m_dTension) * (p[2] - p[0]);
                        m[1] = 0.0;
                    }
                    else
                    {
                        p[0] = m_lSplinePoints[ip - 1].Item;
                        p[1] = m_lSplinePoints[ip].Item;
                        p[2] = m_lSplinePoints[ip + 1].Item;
                        p[3] = m_lSplinePoints[ip + 2].Item;

                        // Tangents are scaled by the control-point differences and not by t
                        // spacing. Example: with tension 0 and neighbours 2 and 6, m = 0.5 * 4 =
                        // 2.
                        m[0] = 0.5 * (1.0 - m_dTension) * (p[2] - p[0]);
                        m[1] = 0.5 * (1.0 - m_dTension) * (p[3] - p[1]);
                    }//If the points to use is at either end               


                    // The loop runs to Count - 1, but a match always happens before ip + 1 runs
                    // past the end, because _tEval lies strictly inside the node range.
                    t[0] = m_lSplinePoints[ip].dValue;
                    t[1] = m_lSplinePoints[ip + 1].dValue;

                    //If between points, compute value along the spline.
                    if (
                        _tEval >= t[0]
                        && _tEval <= t[1]
                        && t[1] != t[0]
                        )
                    {
                            //Get the normalized parameter.
                            dt = (_tEval - t[0]) / (t[1] - t[0]);
                            dt2 = dt * dt;
                            dt3 = dt2 * dt;
                            // Hermite basis functions. At dt = 0, h0 = 1 and the rest are 0, so
                            // the curve passes through p1. At dt = 1 it passes through p2.
                            h[0] = 2.0 * dt3 - 3.0 * dt2 + 1.0;
                            h[1] = dt3 - 2.0 * dt2 + dt;
                            h[2] = -2.0 * dt3 + 3.0 * dt2;
                            h[3] = dt3 - dt2;                        

                            //compute the ordinate of the point on the curve.
                            dValue =
                                (h[0] * p[1]) +
                                (h[1] * m[0]) +
                                (h[2] * p[2]) +
                                (h[3] * m[1]);                       

                            // Stops at the first bracketing segment. A value exactly on an
                            // interior node uses the segment that ends there.
                            break;                
                    }//if the parameter is bounded by these control points.
                } //for ip
                
                
                
            }//Not out of bounds


            // NaN is returned only when no segment brackets _tEval, which cannot happen with
            // distinct parameters inside the range.
            return dValue;


        }//End Evalutate.

    }//End CardinalSpline

}//End SvyDrv
