/*
 * Secure-printing setting of a job: a mode and an optional PIN. In RequirePin mode the string form
 * reports the PIN as returned by ExternalHelper.SecretStringToString; in every other mode it
 * reports only the mode, for example Mode=RequireUser.
 */
using System.ComponentModel;
using System.Globalization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.External
{
    public class SecurePrinting
    {
        /// <summary>
        /// DefaultValue gives designers and XmlSerializer the value to treat as default, here None
        /// for the mode and null for the PIN.
        /// </summary>
        [DefaultValue(SecurePrintingMode.None)]
        public SecurePrintingMode Mode { get; set; }

        [DefaultValue(null)]
        public string? Pin{ get; set; }

        public override string ToString()
        {
            if (this.Mode == SecurePrintingMode.RequirePin)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}={1}",
                       nameof(Pin),
                       ExternalHelper.SecretStringToString(this.Pin));
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}={1}",
                       nameof(Mode),
                       this.Mode);
            }
        }

    }
}
