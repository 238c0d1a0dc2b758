using System;

namespace SvyDrv.ClassModules
{
    /// <summary>
    /// Holds the result of a line intersection test. Check Intersected before using X and Y.
    /// </summary>
    public class LineIntersectionResult
    {
    #region privateMemberVariables
        /// <summary>
        /// The x coordinate of the point of intersection.
        /// </summary>
        private Double m_dX;

        /// <summary>
        /// The y coordinate of the point of intersection.
        /// </summary>
        private Double m_dY;

        /// <summary>
        /// Indicates whether the lines intersected.
        /// </summary>
        private Boolean m_bLineInterescted;
    #endregion


    #region publicMethod
        /// <summary>
        /// This method is the constructor of this class, which is responsible
        /// for initializing certain variables within the class.
        /// </summary>
        public LineIntersectionResult()
        {
            // -99999.0 marks "no intersection point"; these stay in place until Init sets real
            // values.
            m_dX = -99999.0;
            m_dY = -99999.0;
            m_bLineInterescted = false;        
        }//End LineIntersectionResult()
    #endregion


    #region friendMethod
        /// <summary>
        /// This method is used to initialize this class.  The 
        /// initialization is done through functions and not by constructors 
        /// since VBA does not support parameterized constructors.
        /// </summary>
        public void Init(Double _dX, Double _dY, Boolean _bIntersected)
        {        
            // Values are stored exactly as passed, with no check that X and Y agree with the flag.
            m_dX = _dX;
            m_dY = _dY;
            m_bLineInterescted = _bIntersected;        
        }//End Init()
    #endregion


    #region publicParameters
        /// <summary>
        /// This is the X coordindate of the point of intersection.
        /// </summary>
        public Double X
        {
            get { return m_dX; }
        }//End X

        /// <summary>
        /// This is the Y coordinate of the point of intersection.
        /// </summary>
        public Double Y
        {
            get { return m_dY; }
        }//End Y

        /// <summary>
        /// This is flag to indicate whether the lines intersected.
        /// Because VBA provides no reliable method for bounding lists it
        /// was uncertain if the container for two points of lines would 
        /// always exist.
        /// </summary>
        public Boolean Intersected
        {
            get { return m_bLineInterescted; }        
        }//End Intersected
    #endregion
    }
}//End Namespace
