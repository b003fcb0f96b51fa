using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Shared members carry the same numbers as ImageDataFormat, so a cast between the two keeps
    /// them. The extra formats follow Ldf (14): PdfA 15, CalG4 16, Dwf 17. Hpgl takes 18 there.
    /// </summary>
    [DataContract]
    public enum ImageDataOutputFormat
    {
        /// <summary>Undefined output format</summary>
        [EnumMember]
        Undefined = ImageDataFormat.Undefined,

        /// <summary>JPEG as continuous tone output format</summary>
        [EnumMember]
        Jpeg = ImageDataFormat.Jpeg,

        /// <summary>TIFF as output format</summary>
        [EnumMember]
        Tiff = ImageDataFormat.Tiff,

        /// <summary>PDF as output format</summary>
        [EnumMember]
        Pdf = ImageDataFormat.Pdf,

        /// <summary>PDF/A as archive compliant output format</summary>
        [EnumMember]
        PdfA = ImageDataFormat.Ldf + 1,

        /// <summary>G4 compressed CALS raster format</summary>
        [EnumMember]
        CalG4 = ImageDataFormat.Ldf + 2,

        /// <summary>DWF as direct CAD output format</summary>
        [EnumMember]
        Dwf = ImageDataFormat.Ldf + 3
    }
}
