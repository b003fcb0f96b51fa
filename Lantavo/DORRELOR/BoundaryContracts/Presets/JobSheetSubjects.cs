namespace DORRELOR.BoundaryContracts.Presets;

/// <summary>
/// Bitmap to indicate the content of the job sheet.
/// </summary>
[Flags]
public enum JobSheetSubjects
{
    /// <summary>
    /// No zero member exists, so an empty selection has no name.
    /// </summary>
    Basic = 1 << 0,
    Accounting = 1 << 1,
    Customer = 1 << 2,
    Printer = 1 << 3,
    Folding = 1 << 4,
    Pages = 1 << 5,
    Usage = 1 << 6,
}
