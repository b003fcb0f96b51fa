using System;
using System.Xml.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Values are implicit from Unknown = 0. Bayer, described as the default, is 10, so an unset
    /// field reads as Unknown, not Bayer. The XmlType namespace is part of the serialized XML.
    /// </summary>
    [Serializable,XmlType(Namespace = "http://tempuri.org/LantavoXml.xsd")]
    public enum DitheringPattern
    {
        /// <summary>No value</summary>
        Unknown,

        /// <summary>Rainbow dither 7x7</summary>
        Rainbow,

        /// <summary>Circle dither 4x4</summary>
        Circle,

        /// <summary>Lattice dither 4x4</summary>
        Lattice,

        /// <summary>Rhombus dither 4x4</summary>
        Rhombus,

        /// <summary>Square dither 4x4</summary>
        Square,

        /// <summary>X-Lines dither 4x4</summary>
        LineX,

        /// <summary>Y-Lines dither 4x4</summary>
        LineY,

        /// <summary>PellarGreen dither 5x5</summary>
        PellarGreen,

        /// <summary>Sin dither 8x8</summary>
        Sin,

        /// <summary>Bayer dither 4x4, default</summary>
        Bayer,

        /// <summary>Klaus dither 16x16</summary>
        StochasticCluster,

        /// <summary>Fibonacci dither 8x8</summary>
        Fibonacci,

        /// <summary>Nasik dither 9x9</summary>
        Nasik
    }
}
