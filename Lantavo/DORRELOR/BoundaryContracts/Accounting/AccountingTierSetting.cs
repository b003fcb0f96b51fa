/*
 * Describes one accounting tier: whether it counts color, which monochrome colorant applies, and
 * the minimum and maximum coverage that bound it.
 */
using System.Xml.Serialization;
using DORRELOR.BoundaryContracts.Printer;

namespace DORRELOR.BoundaryContracts.Accounting
{
    public class AccountingTierSetting
    {
        public bool IsColor { get; set; }

        public ColorantColor MonochromeColorant { get; set; }

        public double MinimumCoverage { get; set; }

        public double MaximumCoverage { get; set; }
    }
}
