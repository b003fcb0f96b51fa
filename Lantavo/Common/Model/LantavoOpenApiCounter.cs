namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// A counter of an Open API printer with the printer's unit code.
    /// </summary>
    public class LantavoOpenApiCounter
    {
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public uint Value { get; set; }

        /// <summary>
        /// Gets or sets the printer's unit code (0-3: metres, tenth metres, square metres, tenth square metres; 4: sizes; 8, 9: feet, square feet).
        /// </summary>
        public long Unit { get; set; }

        /// <summary>
        /// Gets what the unit code tells.
        /// </summary>
        public LantavoOpenApiCounterUnitInfo UnitInfo
        {
            get
            {
                var unitSystem = Unit >= 0 && Unit <= 3 ? LantavoUnitSystem.Metric : Unit == 8 || Unit == 9 ? LantavoUnitSystem.Imperial : LantavoUnitSystem.Unknown;
                return new LantavoOpenApiCounterUnitInfo { UnitSystem = unitSystem };
            }
        }

    }
}
