/*
 * Sheet settings for print output: an active flag, subjects, height mode and height, plus optional
 * folding preset, media size and media ids.
 */
namespace DORRELOR.BoundaryContracts.Presets;

public class SheetSettingForPrint
{
    public bool IsActive { get; set; }

    public JobSheetSubjects Subjects { get; set; }

    public SeparatorSheetHeightMode HeightMode { get; set; }

    public double Height { get; set; }

    public int? FoldingPresetId { get; set; }

    public int? MediaSizeId { get; set; }

    public long? MediaId { get; set; }
}
