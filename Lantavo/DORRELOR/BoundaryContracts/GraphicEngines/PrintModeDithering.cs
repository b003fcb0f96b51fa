/*
 * Holds dithering parameters: pattern, Lpi, gamma, a rainbow-angle tuple, a micro-cluster count,
 * two flags and InkMax. Gamma and RainbowAngle exist after new; the rest start at zero or false.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PrintModeDithering
{
    [DataMember]
    public DitheringPattern Pattern
    {
        get;
        set;
    }

    [DataMember]
    public double Lpi
    {
        get;
        set;
    }

    [DataMember]
    public DitheringGamma Gamma
    {
        get;
        set;
    } = new DitheringGamma();

    [DataMember]
    public CmykFloatTuple RainbowAngle
    {
        get;
        set;
    } = new CmykFloatTuple();

    /// <summary>
    /// DefaultValue affects XmlSerializer and designers, not DataContractSerializer. XmlSerializer
    /// omits the element when the value is 0, and on reading it leaves the 0 the property already
    /// holds.
    /// </summary>
    [DataMember]
    [DefaultValue(0)]
    public int NumberOfMicroClusters
    {
        get;
        set;
    }

    [DataMember]
    public bool CmykLinearizationInRainbow
    {
        get;
        set;
    }

    [DataMember]
    public bool ClusterOnRaster
    {
        get;
        set;
    }

    [DataMember]
    public double InkMax
    {
        get;
        set;
    }
}
