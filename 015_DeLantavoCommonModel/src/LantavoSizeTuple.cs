namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A size in millimetres: X the width, Y the length.
    /// </summary>
    public class LantavoSizeTuple
    {
        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        public double Y { get; set; }
    }
}
