/*
 * Extends the dither parameter metadata with a single minimum and maximum bound.
 */
namespace DORRELOR.BoundaryContracts.Media;

public class DitherParameterMinMaxMetaInfo : DitherParameterMetaInfo
{
    public double Minimum { get; set; }

    public double Maximum { get; set; }
}
