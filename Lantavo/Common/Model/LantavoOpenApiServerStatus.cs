namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// What the print server wants of an Open API printer.
    /// </summary>
    public class LantavoOpenApiServerStatus
    {
        /// <summary>
        /// Gets or sets the queue active.
        /// </summary>
        public bool QueueActive { get; set; }

        /// <summary>
        /// Gets or sets whether the server's state may be propagated to the printer.
        /// </summary>
        public bool AllowPropagateInfo { get; set; }

        /// <summary>
        /// Takes the values of <paramref name="other"/>.
        /// </summary>
        public void Merge(LantavoOpenApiServerStatus other, LantavoUpdateMode updateMode)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }
            QueueActive = other.QueueActive;
            AllowPropagateInfo = other.AllowPropagateInfo;
        }

    }
}
