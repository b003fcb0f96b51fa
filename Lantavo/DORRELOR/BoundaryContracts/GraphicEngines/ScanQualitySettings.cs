using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The filters applied to a scan, one chain for color and one for monochrome scans.
/// </summary>
[DataContract(IsReference = true)]
public class ScanQualitySettings
{
    [DataMember]
    public FilterChain FilterChainColor
    {
        get;
        set;
    } = new FilterChain();

    [DataMember]
    public FilterChain FilterChainMono
    {
        get;
        set;
    } = new FilterChain();
}
