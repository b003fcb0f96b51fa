/*
 * Names a stamp image file together with the image's height and width.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class StampImageSettings
{
    public string FileName { get; set; }

    public double ImageHeight { get; set; }

    public double ImageWidth { get; set; }
}
