using System;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// The XmlType namespace is part of the serialized form. Changing it breaks matching with XML
    /// already written.
    /// </summary>
    [Serializable,XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public enum ColorMixingMode
    {
        /// <summary>No value</summary>
        Unknown,

        /// <summary>Use the additive color space (light mixing)</summary>
        Additive,

        /// <summary>Use the subtractive color space (ink mixing)</summary>
        Subtractive,

        /// <summary>Use subtractive and additive color space</summary>
        Mixed
    }
}
