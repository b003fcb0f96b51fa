using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    ///     CostTrackingData class.
    /// </summary>
    [DataContract(IsReference = true)]
    public class CostTrackingData
    {
        /// <summary>
        ///     Gets or sets the coverage.
        /// </summary>
        [DataMember]
        public double Coverage { get; set; }

        /// <summary>
        ///     Gets or sets the non white coverage.
        /// </summary>
        [DataMember]
        public double NonwhiteCoverage { get; set; }

        /// <summary>
        ///     Gets or sets the roll height.
        /// </summary>
        [DataMember]
        public double RollHeight { get; set; }

        /// <summary>
        ///     Gets or sets the roll width.
        /// </summary>
        [DataMember]
        public double RollWidth { get; set; }

        /// <summary>
        ///     Gets or sets the list of plane coverages.
        /// </summary>
        [DataMember]
        public List<PlaneCoverage> PlaneCoverages { get; set; } = new List<PlaneCoverage>();

        /// <summary>
        ///     Gets or sets the last printed at date and time.
        /// </summary>
        [DataMember]
        public DateTime? LastPrintedAt { get; set; }
    }
}
