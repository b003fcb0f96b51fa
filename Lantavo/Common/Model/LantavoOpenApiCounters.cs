namespace De.Lantavo.Common.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The counters of an Open API printer.
    /// </summary>
    public class LantavoOpenApiCounters
    {
        /// <summary>
        /// Creates the instance with its parts, so that readers need no null checks.
        /// </summary>
        public LantavoOpenApiCounters()
        {
            CounterA = new LantavoOpenApiCounter();
            CounterB = new LantavoOpenApiCounter();
            CounterC = new LantavoOpenApiCounter();
            CounterD = new LantavoOpenApiCounter();
            CounterE = new LantavoOpenApiCounter();
            CounterF = new LantavoOpenApiCounter();
            CounterG = new LantavoOpenApiCounter();
            PreventiveMaintenance = new List<LantavoOpenApiMaintenanceCounter>();
        }

        /// <summary>
        /// Gets or sets the total counter.
        /// </summary>
        public uint TotalCounter { get; set; }

        /// <summary>
        /// Gets or sets the counter a.
        /// </summary>
        public LantavoOpenApiCounter CounterA { get; set; }

        /// <summary>
        /// Gets or sets the counter b.
        /// </summary>
        public LantavoOpenApiCounter CounterB { get; set; }

        /// <summary>
        /// Gets or sets the counter c.
        /// </summary>
        public LantavoOpenApiCounter CounterC { get; set; }

        /// <summary>
        /// Gets or sets the counter d.
        /// </summary>
        public LantavoOpenApiCounter CounterD { get; set; }

        /// <summary>
        /// Gets or sets the counter e.
        /// </summary>
        public LantavoOpenApiCounter CounterE { get; set; }

        /// <summary>
        /// Gets or sets the counter f.
        /// </summary>
        public LantavoOpenApiCounter CounterF { get; set; }

        /// <summary>
        /// Gets or sets the counter g.
        /// </summary>
        public LantavoOpenApiCounter CounterG { get; set; }

        /// <summary>
        /// Gets or sets the five preventive maintenance counters.
        /// </summary>
        public List<LantavoOpenApiMaintenanceCounter> PreventiveMaintenance { get; set; }

        /// <summary>
        /// Gets or sets the supported counters.
        /// </summary>
        public LantavoOpenApiCapableCounter SupportedCounters { get; set; }
    }
}
