/*
 * Minimum and maximum integer bounds, both zero until set.
 */
namespace DORRELOR.BoundaryContracts.Common
{
    /// <summary>Inclusive range</summary>
    public class IntegerRange
    {
        public int Minimum { get; set; }

        public int Maximum { get; set; }
    }
}
