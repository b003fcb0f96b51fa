using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The settings a scanned job file was made with.
/// </summary>
[DataContract(IsReference = true)]
public class ScanSettings
{
}
