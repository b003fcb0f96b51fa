using System;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// A connection to one printer, handed out by <see cref="ILantavoPrinterBidi.Connect"/>.
    /// </summary>
    public interface ILantavoBidiHandle
    {
        /// <summary>
        /// Gets the ID of this connection.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the display name of the printer.
        /// </summary>
        string DisplayName { get; }
    }
}
