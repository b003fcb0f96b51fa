/*
 * Describes one page: type, color mode, copies, size, resolution, pixel dimensions, bits per
 * sample, an integer coverage, a legend corner, an inked area and four boxes. Every
 * reference-typed member starts null, so readers test them before use. MillimeterRectangle uses
 * IsReference. Assigning one rectangle to both TrimBox and BleedBox therefore writes it once and
 * deserializes into one shared object, so later changing TrimBox.Width also changes
 * BleedBox.Width.
 */
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.GraphicEngines;

[DataContract(IsReference = true)]
public class PageDetail
{
    [DataMember]
    public PageDetailType Type
    {
        get;
        set;
    }

    [DataMember]
    public ColorMode ColorMode
    {
        get;
        set;
    }

    [DataMember]
    public int Copies
    {
        get;
        set;
    }

    [DataMember]
    public MillimeterSize Size
    {
        get;
        set;
    }

    [DataMember]
    public MillimeterRectangle InkedArea
    {
        get;
        set;
    }

    [DataMember]
    public int PageIndex
    {
        get;
        set;
    }

    [DataMember]
    public int Coverage
    {
        get;
        set;
    }

    [DataMember]
    public Corner LegendLocation
    {
        get;
        set;
    }

    [DataMember]
    public Resolution Resolution
    {
        get;
        set;
    }

    [DataMember]
    public byte BitsPerSample
    {
        get;
        set;
    }

    [DataMember]
    public PixelSize SizePixel
    {
        get;
        set;
    }

    [DataMember]
    public MillimeterRectangle ArtBox
    {
        get;
        set;
    }

    [DataMember]
    public MillimeterRectangle TrimBox
    {
        get;
        set;
    }

    [DataMember]
    public MillimeterRectangle BleedBox
    {
        get;
        set;
    }

    [DataMember]
    public MillimeterRectangle MediaBox
    {
        get;
        set;
    }
}
