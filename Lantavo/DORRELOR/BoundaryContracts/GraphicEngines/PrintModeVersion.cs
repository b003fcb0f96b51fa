/*
 * Bundles one print mode version: Id, RenderDpi, ResolutionX and ResolutionY, a CMYK processing
 * limit, KeepBlack and an ICC file name, with nested separation, basic, overlap and dithering
 * settings. Built with new, the four nested objects exist and their own initializers fill their
 * inner objects, so ColorSeparation.Tertiary is usable at once. Deserialization runs none of these
 * initializers, so any nested member absent from the data stays null.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PrintModeVersion
{
    [DataMember]
    public int Id
    {
        get;
        set;
    }

    /// <summary>
    /// RenderDpi, ResolutionX and ResolutionY are stored separately and are not kept in step by
    /// this class.
    /// </summary>
    [DataMember]
    public int RenderDpi
    {
        get;
        set;
    }

    [DataMember]
    public PrintModeColorSeparation ColorSeparation
    {
        get;
        set;
    } = new PrintModeColorSeparation();

    [DataMember]
    public PrintModeBasicSettings BasicParameter
    {
        get;
        set;
    } = new PrintModeBasicSettings();

    [DataMember]
    public PrintModeOverlapping Overlap
    {
        get;
        set;
    } = new PrintModeOverlapping();

    [DataMember]
    public PrintModeDithering Dithering
    {
        get;
        set;
    } = new PrintModeDithering();

    [DataMember]
    public double CmykProcessingLimit
    {
        get;
        set;
    }

    [DataMember]
    public int ResolutionX
    {
        get;
        set;
    }

    [DataMember]
    public int ResolutionY
    {
        get;
        set;
    }

    [DataMember]
    public bool KeepBlack
    {
        get;
        set;
    }

    [DataMember]
    public string IccFile
    {
        get;
        set;
    }
}
