using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.Billing
{
    public class UsedPrintMode
    {
        public bool IsColor { get; set; }

        /// <summary>Only valid if the IsColor property is set to false, gives the actual prnting color.</summary>
        public ColorantColor MonochromeColorant { get; set; }

        /// <summary>
        /// QualityMode and GraphicsMode both default to Unknown, which is zero.
        /// </summary>
        public QualityMode QualityMode { get; set; }

        public GraphicsMode GraphicsMode { get; set; }
    }
}
