namespace DORRELOR.BoundaryContracts.Printer
{
    /// <summary>
    /// Contains a printer api counter value.
    /// </summary>
    public class Counter
    {
        /// <summary>Gets or sets the type of the counter.</summary>
        /// <value>The counter type.</value>
        public OpenApiCapableCounters Type { get; set; }

        /// <summary>Gets or sets the value of the counter.</summary>
        /// <value>The counter value.</value>
        public long Value { get; set; }

        /// <summary>Gets or sets the unit of the counter represented in semantic levels of 1000 (natural number multiple of <see cref="Value"/>).</summary>
        /// <value>The unit factor.</value>
        public long Unit { get; set; }
    }
}
