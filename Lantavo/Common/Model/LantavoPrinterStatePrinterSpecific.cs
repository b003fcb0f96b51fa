namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// The part of a printer state that only one kind of printer has.
    /// </summary>
    public class LantavoPrinterStatePrinterSpecific
    {
        /// <summary>
        /// Gets or sets the state of an Open API printer, null for other printers.
        /// </summary>
        public LantavoPrinterStatePrinterSpecificOpenApi PrinterStatePrinterSpecificOpenApi { get; set; }
    }
}
