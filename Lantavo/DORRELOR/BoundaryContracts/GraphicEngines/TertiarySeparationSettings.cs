using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The settings of the tertiary color separation of a print mode.
/// </summary>
[DataContract(IsReference = true)]
public class TertiarySeparationSettings
{
}
