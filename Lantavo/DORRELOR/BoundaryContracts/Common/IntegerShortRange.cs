/*
 * Range bounds held as 16-bit shorts, so each is limited to -32768 through 32767.
 */
namespace DORRELOR.BoundaryContracts.Common
{
    public class IntegerShortRange
    {
        public short Minimum { get; set; }
        public short Maximum { get; set; }
    }
}
