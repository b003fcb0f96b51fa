/*
 * Two concrete working templates, one for each page setting type.
 */
using DORRELOR.BoundaryContracts.Job;

namespace DORRELOR.BoundaryContracts.Templates;

public class WorkingTemplateSettingExtended : WorkingTemplateSettingBase<ExtendedJobPageSetting>
{
}
public class WorkingTemplateSetting : WorkingTemplateSettingBase<JobPageSetting>
{
}
