using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The print quality settings of a job.
/// </summary>
[DataContract(IsReference = true)]
public class PrintQualitySettings
{
}
