namespace DORRELOR.BoundaryContracts.Printer {
    /// <summary>
    /// Container representing a specific preventive maintenance counter
    /// </summary>
    public class PreventiveMaintenanceCounter {
        /// <summary>
        /// Gets or sets PowerOnInspection counter number
        /// </summary>
        /// <value>The PowerOnInspection counter number</value>
        public ushort Number { get; set; }
        /// <summary>
        /// Gets or sets the physical Poweron count since maintenance reset the countdown counter
        /// </summary>
        /// <value>The physical Poweron count since maintenance reset the countdown counter</value>
        public uint Value { get; set; }
        /// <summary>
        /// Gets or sets the physical Poweron count until maintenance reset the countdown counter
        /// </summary>
        /// <value>The physical Poweron count until maintenance reset the countdown counter</value>
        public uint Maximum { get; set; }
    }
}
