/*
 * Stores four independent signed short values named for the plus and minus sides of the A and B
 * axes. Nothing ties them together, and all four start at zero.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class LabSaturation
{
    [DataMember]
    public short GammaAPlus
    {
        get;
        set;
    }

    [DataMember]
    public short GammaAMinus
    {
        get;
        set;
    }

    [DataMember]
    public short GammaBPlus
    {
        get;
        set;
    }

    [DataMember]
    public short GammaBMinus
    {
        get;
        set;
    }
}
