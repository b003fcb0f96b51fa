namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A preventive maintenance counter of an Open API printer.
    /// </summary>
    public class LantavoOpenApiMaintenanceCounter
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public uint Value { get; set; }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        public uint Maximum { get; set; }
    }
}
