/*
 * Lists the colorant planes of a print mode alongside a color mixing mode and bits per plane.
 * Planes is an empty list only when the object is built with new; deserialization leaves it null
 * if the data lacks it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PrintModeBasicSettings
{
    [DataMember]
    public List<Printer.ColorantColor> Planes
    {
        get;
        set;
    } = [];

    [DataMember]
    public ColorMixingMode ColorMixingMode
    {
        get;
        set;
    }

    [DataMember]
    public int BitsPerPlane
    {
        get;
        set;
    }
}
