/*
 * Horizontal and vertical resolution as doubles, both zero until set.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public class Resolution
    {
        public double HorizontalResolution { get; set; }

        public double VerticalResolution { get; set; }
    }
}
