/*
 * Holds an overlap Method, a black-border flag and Black and Color doubles. Under XmlSerializer
 * all four are written as attributes of one element, and any value equal to its DefaultValue
 * (false or 0.0) is left out. DataContractSerializer ignores both attributes and writes every
 * member.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PrintModeOverlapping
{
    [XmlAttribute]
    [DataMember]
    public OverlapMethod Method
    {
        get;
        set;
    }

    [XmlAttribute]
    [DefaultValue(false)]
    [DataMember]
    public bool UseOnlyBlackAtLineBorder
    {
        get;
        set;
    }

    [XmlAttribute]
    [DefaultValue(0.0)]
    [DataMember]
    public double Black
    {
        get;
        set;
    }

    [XmlAttribute]
    [DefaultValue(0.0)]
    [DataMember]
    public double Color
    {
        get;
        set;
    }
}
