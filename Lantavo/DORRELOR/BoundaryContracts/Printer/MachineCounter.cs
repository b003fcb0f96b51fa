using System.Collections.ObjectModel;

namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing the machine and preventive maintenance counters of a specific printer
    /// </summary>
    public class MachineCounter {
        /// <summary>
        /// Gets or sets the total run meter
        /// </summary>
        /// <value>The total run meter</value>
        public long TotalRunCounter { get; set; }
        /// <summary>
        /// Gets the counters
        /// </summary>
        /// <value>The counters</value>
        public Collection<Counter> Counters { get; } = new Collection<Counter>();
        /// <summary>
        /// Gets the preventive maintenance counters
        /// </summary>
        /// <value>The preventive maintenance counters</value>
        public Collection<PreventiveMaintenanceCounter> PreventiveMaintenanceCounters { get; } = new Collection<PreventiveMaintenanceCounter>();
    }
}
