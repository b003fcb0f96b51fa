/*
 * Holds HPGL rendering options as a flat data contract: flags, densities, dither modes, line-style
 * overrides, halftone minimums and a mutable collection of HpglPen entries. With IsReference set,
 * DataContractSerializer writes an instance once and emits references for repeats. A settings
 * object shared by several owners therefore deserializes back into one shared object. A newly
 * constructed instance has false, zero or the enums' zero value in every member, and an empty pen
 * collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class HpglSettings
{
    [DataMember]
    public bool Merge
    {
        get;
        set;
    }

    [DataMember]
    public bool SnapToSolid
    {
        get;
        set;
    }

    [DataMember]
    public double SnapToSolidThresholdWidth
    {
        get;
        set;
    }

    [DataMember]
    public bool PenWidthByFile
    {
        get;
        set;
    }

    [DataMember]
    public bool PenColorByFile
    {
        get;
        set;
    }

    /// <summary>
    /// Its setter is private, so code can add or remove pens but cannot swap in another collection.
    /// Like all initializers here, it runs only when the object is built with new.
    /// DataContractSerializer creates instances without running initializers.
    /// </summary>
    [DataMember]
    public ICollection<HpglPen> HpglPens
    {
        get;
        private set;
    } = new Collection<HpglPen>();

    /// <summary>
    /// DataContractSerializer calls this before it reads any member. If the data carries no
    /// HpglPens element, HpglPens is still an empty Collection rather than null.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializingHpglPens(StreamingContext context)
    {
        HpglPens = new Collection<HpglPen>();
    }

    [DataMember]
    public bool Force16BitText
    {
        get;
        set;
    }

    [DataMember]
    public bool SourceTransparencyDefault
    {
        get;
        set;
    }

    [DataMember]
    public double RasterDensity
    {
        get;
        set;
    }

    [DataMember]
    public double VectorDensity
    {
        get;
        set;
    }

    [DataMember]
    public HpglLineDitherMode LineDitherMode
    {
        get;
        set;
    }

    /// <summary>
    /// Uses the same enum type as LineDitherMode, so fills and lines accept the same set of modes.
    /// </summary>
    [DataMember]
    public HpglLineDitherMode FillDitherMode
    {
        get;
        set;
    }

    [DataMember]
    public HpglRasterDitherMode RasterDitherMode
    {
        get;
        set;
    }

    [DataMember]
    public HpglLineEndCap LineEndCapOverride
    {
        get;
        set;
    }

    [DataMember]
    public HpglLineJoin LineJoinOverride
    {
        get;
        set;
    }

    [DataMember]
    public double LineMiterLimit
    {
        get;
        set;
    }

    [DataMember]
    public double LineWidthEmphasizeMin
    {
        get;
        set;
    }

    /// <summary>
    /// The class does not compare this with LineWidthEmphasizeMin; any pair of values is stored as
    /// given.
    /// </summary>
    [DataMember]
    public double LineWidthEmphasizeMax
    {
        get;
        set;
    }

    [DataMember]
    public double LineWidthCompensation
    {
        get;
        set;
    }

    [DataMember]
    public int VectorMinimumHalftone
    {
        get;
        set;
    }

    [DataMember]
    public int RasterMinimumHalftone
    {
        get;
        set;
    }
}
