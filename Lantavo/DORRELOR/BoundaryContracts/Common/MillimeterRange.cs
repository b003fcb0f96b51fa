/*
 * Minimum and maximum bounds stored as doubles, both zero until set.
 */
namespace DORRELOR.BoundaryContracts.Common
{
    public class MillimeterRange
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }
    }
}
