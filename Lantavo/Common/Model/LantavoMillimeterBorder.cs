namespace De.Lantavo.Common.Model
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Border widths in millimeters.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMillimeterBorder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoMillimeterBorder"/> class.
        /// </summary>
        public LantavoMillimeterBorder()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoMillimeterBorder"/> class with the same width on every side.
        /// </summary>
        /// <param name="border">The width of each side.</param>
        public LantavoMillimeterBorder(double border)
        {
            Left = border;
            Top = border;
            Right = border;
            Bottom = border;
        }

        /// <summary>
        /// Gets or sets the left border.
        /// </summary>
        [DataMember]
        public double Left { get; set; }

        /// <summary>
        /// Gets or sets the top border.
        /// </summary>
        [DataMember]
        public double Top { get; set; }

        /// <summary>
        /// Gets or sets the right border.
        /// </summary>
        [DataMember]
        public double Right { get; set; }

        /// <summary>
        /// Gets or sets the bottom border.
        /// </summary>
        [DataMember]
        public double Bottom { get; set; }
    }
}
