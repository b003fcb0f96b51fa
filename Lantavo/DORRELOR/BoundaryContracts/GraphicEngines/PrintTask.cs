using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// A print task, as the graphics engine gets it.
/// </summary>
[DataContract(IsReference = true)]
public class PrintTask
{
}
