namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Size in pixels.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPixelSize
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelSize"/> class.
        /// </summary>
        public LantavoPixelSize()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelSize"/> class.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public LantavoPixelSize(long width, long height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        [DataMember]
        public long Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        [DataMember]
        public long Height { get; set; }
    }
}
