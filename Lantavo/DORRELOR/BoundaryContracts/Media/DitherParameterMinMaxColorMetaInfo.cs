/*
 * Extends the dither parameter metadata with separate minimum and maximum bounds for the black
 * channel and for the color channels.
 */
namespace DORRELOR.BoundaryContracts.Media;

public class DitherParameterMinMaxColorMetaInfo : DitherParameterMetaInfo
{
    public double BlackMinimum { get; set; }

    public double BlackMaximum { get; set; }

    public double ColorMinimum { get; set; }

    public double ColorMaximum { get; set; }
}
