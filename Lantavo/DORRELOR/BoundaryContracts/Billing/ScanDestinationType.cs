/*
 * Where a scan job was sent; zero means Unknown.
 */
namespace DORRELOR.BoundaryContracts.Billing
{
    public enum ScanDestinationType
    {
        Unknown = 0,
        Local = 1,
        NetworkDrive = 2,
        Ftp = 3,
        Email = 4,
        Cloud = 5
    }
}
