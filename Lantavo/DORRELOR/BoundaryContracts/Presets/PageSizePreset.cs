namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>Container for a page size preset.</summary>
    /// <seealso cref="GenericPreset{DORRELOR.BoundaryContracts.Presets.PageSizeSettings}"/>
    public class PageSizePreset : GenericPreset<PageSizeSettings> {
    }
}
