using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The settings of a stamp printed onto pages.
/// </summary>
[DataContract(IsReference = true)]
public class StampSettings
{
}
