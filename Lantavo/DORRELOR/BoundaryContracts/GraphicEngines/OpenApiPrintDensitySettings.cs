/*
 * Keeps a list of density assignments together with the mode marked active. ActiveDensity is not
 * checked against the entries in the list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class OpenApiPrintDensitySettings
{
    /// <summary>
    /// Under XmlSerializer, each entry becomes its own Density element directly inside the parent,
    /// with no wrapping list element.
    /// </summary>
    [DataMember]
    [XmlElement("Density")]
    public List<OpenApiPrintDensityAssignment> Density
    {
        get;
        set;
    } = [];

    [DataMember]
    public Printer.OpenApiPrintDensity ActiveDensity
    {
        get;
        set;
    }
}
