using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    [DataContract(IsReference = true)]
    public class GraphicsDataFormat
    {
        /// <summary>
        ///     This flag is only set when the pixel size is deduced from the size of the
        ///     source image file. In this case it is not guaranteed that the precise pixel
        ///     size can be determined and the PixelHeight might be lower or higher by not
        ///     more than one pixel.
        /// </summary>
        [DataMember]
        public bool HeightUncertain { get; set; }

        /// <summary>
        /// Size and Resolution cannot be replaced, only their contents changed. After
        /// deserialization they may be null if absent from the payload.
        /// </summary>
        [DataMember]
        public PixelSize Size { get; private set; } = new PixelSize();

        /// <summary>
        /// Same rule as Size: the instance is fixed and its members are mutable.
        /// </summary>
        [DataMember]
        public Resolution Resolution { get; private set; } = new Resolution();

        /// <summary>
        ///     This flag is used to indicate that the data buffer to
        ///     be written is color.
        /// </summary>
        [DataMember]
        public bool IsColor { get; set; }

        /// <summary>
        ///     Defines length (in bytes) of one horizontal line.
        /// </summary>
        [DataMember]
        public uint BytesPerLine { get; set; }
    }
}
