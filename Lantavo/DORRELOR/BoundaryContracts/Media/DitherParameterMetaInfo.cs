/*
 * Base metadata for a dither parameter: its editing level and whether it is calibration relevant.
 */
namespace DORRELOR.BoundaryContracts.Media;

public class DitherParameterMetaInfo
{
    public EditingLevel EditingLevel { get; set; }

    public bool CalibrationRelevant { get; set; }
}
