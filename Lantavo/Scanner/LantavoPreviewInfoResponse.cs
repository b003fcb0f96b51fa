/*
 * Data-contract record describing the layout of a scanner preview image: its size, sample
 * encoding, row length in bytes, color model and resolution. Values are stored as received, and
 * nothing here checks that they agree with one another.
 */
using System.Runtime.Serialization;

namespace De.Lantavo.Scanner
{
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, writing a repeated
    /// instance once and referring to it after that.
    /// </summary>
    [DataContract(IsReference=true)]
    public class LantavoPreviewInfoResponse
    {
        [DataMember]
        public uint RowsPerImage
        {
            get;
            set;
        }
        [DataMember]
        public uint SamplesPerRow
        {
            get;
            set;
        }
        [DataMember]
        public uint ColorsPerSample
        {
            get;
            set;
        }
        [DataMember]
        public uint BitsPerColor
        {
            get;
            set;
        }
        [DataMember]
        public uint BytesPerRow
        {
            get;
            set;
        }
        [DataMember]
        public LantavoColorModel ColorModel
        {
            get;
            set;
        }
        [DataMember]
        public double DpiX
        {
            get;
            set;
        }
        [DataMember]
        public double DpiY
        {
            get;
            set;
        }
    }
}
