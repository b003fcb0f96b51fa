/*
 * Places a PrintArea on a sheet for one set number and copy number.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public class PrintRectangle
    {
        public int SetNumber { get; set; }

        public int CopyNumber { get; set; }

        public PrintArea Area { get; set; } = new PrintArea();
    }
}
