namespace De.Lantavo.GraphicsEngine
{
    using System.Runtime.Serialization;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Describes the format of delivered graphics data.
    /// </summary>
    [DataContract]
    public class LantavoGraphicsDataFormat
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LantavoGraphicsDataFormat()
        {
            // Both members start as fresh instances, so objects built through this constructor
            // never expose null Size or Resolution. DataContract deserialization does not run
            // constructors; their values then come only from the serialized data.
            this.Size = new LantavoPixelSize();
            this.Resolution = new LantavoResolution();
        }

        /// <summary>
        /// Gets the size in pixels.
        /// </summary>
        [DataMember]
        public LantavoPixelSize Size { get; private set; }

        /// <summary>
        /// Gets the resolution.
        /// </summary>
        [DataMember]
        public LantavoResolution Resolution { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the height is uncertain.
        /// </summary>
        [DataMember]
        public bool HeightUncertain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the data is color.
        /// </summary>
        [DataMember]
        public bool IsColor { get; set; }

        /// <summary>
        /// Gets or sets the number of bytes per line.
        /// </summary>
        [DataMember]
        public uint BytesPerLine { get; set; }
    }
}
