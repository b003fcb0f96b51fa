namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Print head joint adjustment of one colour.
    /// </summary>
    public class LantavoOpenApiHeadJointSetting
    {
        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public LantavoColorantColor Color { get; set; }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        public short Left { get; set; }

        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        public short Right { get; set; }
    }
}
