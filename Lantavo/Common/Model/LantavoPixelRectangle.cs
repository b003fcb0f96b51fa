namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Rectangle in pixels.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPixelRectangle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelRectangle"/> class.
        /// </summary>
        public LantavoPixelRectangle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelRectangle"/> class.
        /// </summary>
        /// <param name="left">The left edge.</param>
        /// <param name="top">The top edge.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public LantavoPixelRectangle(long left, long top, long width, long height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets or sets the left edge.
        /// </summary>
        [DataMember]
        public long Left { get; set; }

        /// <summary>
        /// Gets or sets the top edge.
        /// </summary>
        [DataMember]
        public long Top { get; set; }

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
