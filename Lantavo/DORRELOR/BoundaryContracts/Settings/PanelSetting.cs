/*
 * Describes horizontal panel splitting (width, overlap, count and mode) as a data contract.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Settings;

/// <summary>
/// IsReference keeps object identity for shared instances when serialized.
/// </summary>
[DataContract(IsReference = true)]
public class PanelSetting
{
    [DataMember]
    public double PanelWidth { get; set; }

    [DataMember]
    public double HorizontalOverlap { get; set; }

    [DataMember]
    public int HorizontalCount { get; set; }

    [DataMember]
    public PanelMode HorizontalPanelMode { get; set; }
}
