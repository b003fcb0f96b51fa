using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// A color given by its red, green and blue values.
/// </summary>
[DataContract(IsReference = true)]
public class RgbColorValue
{
}
