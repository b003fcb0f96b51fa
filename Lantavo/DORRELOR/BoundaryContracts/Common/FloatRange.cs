/*
 * Minimum and maximum as doubles; no check keeps Minimum at or below Maximum.
 */
namespace DORRELOR.BoundaryContracts.Common
{
    public class FloatRange
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }
    }
}
