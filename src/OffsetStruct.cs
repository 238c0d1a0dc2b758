namespace SvyDrv {
    /// <summary>
    /// Holds one distance linking an input point id to a baseline point id.
    /// </summary>
    class OffsetStruct {
        public double m_dDistance;
        public int m_lInputPointId;
        public int m_lBaselinePointId;
    }
}
