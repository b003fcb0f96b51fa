namespace DORRELOR.BoundaryContracts.PrintService
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using DORRELOR.BoundaryContracts.GraphicEngines;

    /// <summary>
    ///     Collecting all needed information with the powerful display object.
    /// </summary>
    public class PrintSet
    {
        /// <summary>
        ///     Gets or sets a value indicating whether is this spoolSet a collated set.
        /// </summary>
        [DataMember]
        public bool IsCollatedSet { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether a special postscript handling shall be used for the pages of the job set.
        /// </summary>
        [DataMember]
        public bool SpecialMultipagePostscriptTreatment { get; set; }

        /// <summary>
        ///     Gets or sets the printer internal identifier.
        /// </summary>
        [DataMember]
        public long PrinterId { get; set; }

        /// <summary>
        ///     Gets or sets the list of <see cref="PrintTask">printTask</see> which build the <see cref="PrintSet" />.
        /// </summary>
        [DataMember]
        public List<PrintTask> PrintTasks { get; set; } = new();
    }
}
