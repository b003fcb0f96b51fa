/*
 * Compression of external image data: either none or run-length encoding.
 */
namespace DORRELOR.BoundaryContracts.External
{
    public enum ImageDataCompression
    {
        None = 0,
        RunLengthEncoding = 1
    }
}
