namespace De.Lantavo.Common.Model
{
    using System;
    using System.Runtime.Serialization;
    using De.Lantavo.Common;

    /// <summary>
    /// Rectangle in millimeters.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoMillimeterRectangle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoMillimeterRectangle"/> class.
        /// </summary>
        public LantavoMillimeterRectangle()
            : this(0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoMillimeterRectangle"/> class.
        /// </summary>
        /// <param name="left">The distance from the left.</param>
        /// <param name="top">The distance from the top.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public LantavoMillimeterRectangle(double left, double top, double width, double height)
        {
            Position = new LantavoMillimeterPosition { Left = left, Top = top };
            Size = new LantavoMillimeterSize { Width = width, Height = height };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoMillimeterRectangle"/> class as a copy of another one.
        /// </summary>
        /// <param name="value">The rectangle to copy.</param>
        public LantavoMillimeterRectangle(LantavoMillimeterRectangle value)
            : this((value ?? throw new ArgumentNullException(nameof(value))).Position.Left, value.Position.Top, value.Size.Width, value.Size.Height)
        {
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        [DataMember]
        public LantavoMillimeterPosition Position { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        [DataMember]
        public LantavoMillimeterSize Size { get; set; }

        /// <summary>
        /// Shrinks the rectangle by a border on each side.
        /// </summary>
        /// <param name="border">The border.</param>
        public void SubtractBorder(LantavoMillimeterBorder border)
        {
            if (border == null)
            {
                throw new ArgumentNullException(nameof(border));
            }

            Position.Left += border.Left;
            Position.Top += border.Top;
            Size.Width -= border.Left + border.Right;
            Size.Height -= border.Top + border.Bottom;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return LantavoNewToolsPortable.InvariantFormat("({0}, {1}, {2}x{3} mm)", Position.Left, Position.Top, Size.Width, Size.Height);
        }
    }
}
