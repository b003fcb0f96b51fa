using System;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// The XmlType namespace is part of the serialized XML. Values are implicit: Unknown 0, Jane 1,
    /// Thomas 2.
    /// </summary>
    [Serializable,XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public enum OverlapMethod
    {
        /// <summary>No value</summary>
        Unknown,

        /// <summary>Jane filter (No combining dots, singleton horizontal and vertical lines and isolated dots are removed)</summary>
        Jane,

        /// <summary>Thomas filter (Dots are combined to form runs of four dots, no small islands)</summary>
        Thomas
    }
}
