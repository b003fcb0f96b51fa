using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// One object of a print task, as the graphics engine gets it.
/// </summary>
[DataContract(IsReference = true)]
public class PrintObject
{
}
