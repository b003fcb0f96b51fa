/*
 * Bundles scan, job and page settings, generic over the page type; new() lets each start non-null.
 */
using DORRELOR.BoundaryContracts.Job;


namespace DORRELOR.BoundaryContracts.Templates;

public abstract class WorkingTemplateSettingBase<TPageSetting>
    where TPageSetting : JobPageSettingBase, new()
{
    public TemplateScanSettings ScanSetting { get; set; } = new ();
    public TemplateJobSetting JobSetting { get; set; } = new ();
    public TPageSetting PageSetting { get; set; } = new TPageSetting();
}
