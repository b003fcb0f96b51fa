namespace DORRELOR.BoundaryContracts.Printer
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Contains the printer information related to a template.
    /// </summary>
    public class BasicPrinterInfo
    {
        /// <summary>Gets or sets the ID of the printer.</summary>
        /// <value>The printer ID.</value>
        public long Id { get; set; }

        /// <summary>Gets or sets the template ID.</summary>
        /// <value>The template ID.</value>
        public long TemplateId { get; set; }

        /// <summary>Gets or sets the media group ID.</summary>
        /// <value>The media group ID.</value>
        public long MediaGroupId { get; set; }

        /// <summary>Gets or sets the name of the printer.</summary>
        /// <value>The name of the printer.</value>
        public string PrinterName { get; set; }

        /// <summary>Gets or set if the printer supports Bidi communications.</summary>
        public bool HasBidi { get; set; }

        /// <summary>Returns the information if the finishing folder can be controlled by the <see cref="OpenApi"/>.</summary>
        public ConnectionStatus CanConnectFolder { get; set; }

        /// <summary>Returns the information if the finishing stacker can be controlled by the <see cref="OpenApi"/>.</summary>
        public ConnectionStatus CanConnectStacker { get; set; }

        /// <summary>Returns a collection of media sizes for the physical media source.</summary>
        /// <value>The media sizes.</value>
        public Dictionary<uint, Collection<MediaSize>> MediaSizes { get; } = new ();

        /// <summary>Gets the physical media source on the printer.</summary>
        /// <value>The media slots.</value>
        public Collection<MediaSlot> MediaSlots { get; } = new ();

        /// <summary>Gets the feeder to deck translation.</summary>
        /// <value>The feeder to deck translation.</value>
        public Dictionary<ushort, ushort> FeederToDeckTranslation { get; } = new Dictionary<ushort, ushort>();
    }
}
