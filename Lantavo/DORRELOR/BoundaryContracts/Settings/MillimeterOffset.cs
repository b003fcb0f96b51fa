using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Settings;

/// <summary>
/// IsReference keeps object identity when serializing, so one offset shared by two owners is
/// written once.
/// </summary>
[DataContract(IsReference = true)]
public record MillimeterOffset
{
    /// <summary>
    /// Current vertical offset in millimeters
    /// </summary>
    [DataMember]
    public double Vertical { get; set; }

    /// <summary>
    /// Current horizontal offset in millimeters
    /// </summary>
    [DataMember]
    public double Horizontal { get; set; }
}
