using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Every member carries EnumMember, so data contract serialization writes it by name. A new
    /// member without EnumMember cannot be serialized. The explicit numbers 0-7 keep values stable.
    /// </summary>
    [DataContract]
    public enum FileCompressionMethod
    {
        /// <summary>Undefined compression format</summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>Plain bitmap, not compressed</summary>
        [EnumMember]
        Unpacked = 1,

        /// <summary>Group 4 FAX compression format</summary>
        [EnumMember]
        G4 = 2,

        /// <summary>Run length encoding (DORRELOR specific)</summary>
        [EnumMember]
        RLC = 3,

        /// <summary>
        /// Lempel Ziv Welch compression (TIFF, PDF)
        /// </summary>
        [EnumMember]
        LZW = 4,

        /// <summary>'deflate' compression. RFC 1950, 1951 (PDF, PNG)</summary>
        [EnumMember]
        Deflate = 5,

        /// <summary>JPEG Compresion (Color/Continuous tone images)</summary>
        [EnumMember]
        Jpeg = 6,

        /// <summary>Jpeg2000 Wavelet compression (Color/Continuous tone images)</summary>
        [EnumMember]
        Jpeg2000 = 7
    }
}
