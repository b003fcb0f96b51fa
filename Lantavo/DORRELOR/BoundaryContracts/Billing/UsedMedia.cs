/*
 * Names the media used on a sheet; its type starts as Unknown and its name as empty.
 */
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class UsedMedia
    {
        public MediaType MediaType { get; set; } = MediaType.Unknown;

        public string Name { get; set; } = string.Empty;
    }
}
