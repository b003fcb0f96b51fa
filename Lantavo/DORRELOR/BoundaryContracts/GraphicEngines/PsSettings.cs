using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

/// <summary>
/// The settings for rendering PostScript and PDF files.
/// </summary>
[DataContract(IsReference = true)]
public class PsSettings
{
}
