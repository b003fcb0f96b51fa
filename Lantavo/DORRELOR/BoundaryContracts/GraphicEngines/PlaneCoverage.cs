/*
 * Pairs one colorant color from the Printer namespace with a double Coverage; both start at their
 * zero defaults.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PlaneCoverage
{
    [DataMember]
    public Printer.ColorantColor PlaneColor
    {
        get;
        set;
    }

    [DataMember]
    public double Coverage
    {
        get;
        set;
    }
}
