namespace DORRELOR.BoundaryContracts.Presets {
    /// <summary>
    /// Stores information about a job sheet configuration
    /// </summary>
    public class JobSheetPreset : GenericPreset<JobSheetSettings> {
    }
}
