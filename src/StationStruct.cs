/*
 * Pairs a projected distance with a station value as two public fields.
 */
namespace SvyDrv
{
    internal class StationStruct
    {
        public double ProjectedDistance;
        public double Station;
    }
}
