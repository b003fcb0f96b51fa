namespace De.Lantavo.Common.Model
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A unit of printing: the print objects that go to the printer together.
    /// </summary>
    [DataContract(IsReference = true)]
    public class LantavoPrintTask
    {
        /// <summary>
        /// Gets or sets the id of the job the task belongs to.
        /// </summary>
        [DataMember]
        public long JobId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether monochrome printing is overridden for all objects.
        /// </summary>
        [DataMember]
        public bool OverrideMonochromePrinting { get; set; }

        /// <summary>
        /// Gets or sets the print objects of the task; each one points back to its task through <see cref="LantavoPrintObject.PrintTask"/>.
        /// </summary>
        [DataMember]
        public Collection<LantavoPrintObject> PrintObjects { get; set; } = new Collection<LantavoPrintObject>();

        /// <summary>
        /// Gets or sets the print set the task belongs to.
        /// </summary>
        [DataMember]
        public LantavoPrintSet PrintSet { get; set; }
    }
}
