namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// What the unit of an Open API counter tells.
    /// </summary>
    public class LantavoOpenApiCounterUnitInfo
    {
        /// <summary>
        /// Gets or sets the unit system.
        /// </summary>
        public LantavoUnitSystem UnitSystem { get; set; }
    }
}
