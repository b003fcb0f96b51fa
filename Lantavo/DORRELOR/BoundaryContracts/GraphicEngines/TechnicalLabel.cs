using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The technical label printed beside a job.
/// </summary>
[DataContract(IsReference = true)]
public class TechnicalLabel
{
}
