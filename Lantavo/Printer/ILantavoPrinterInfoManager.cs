using De.Lantavo.Common.Model;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// Loads printer information (the printer's parts, media and slots).
    /// </summary>
    public interface ILantavoPrinterInfoManager
    {
        /// <summary>
        /// Reads printer information from XML.
        /// </summary>
        LantavoPrinterInfo DeserializeMediaInfo(System.IO.Stream fileStream);
    }
}
