/*
 * Groups accounting switches: enforcing secured print, service job handling, clearing accounting
 * after print, copy or scan submission, and a role name.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public class AccountingSetting
{
    public bool EnforceSecuredPrint { get; set; }
    public bool AllowServiceJobs { get; set; }
    public bool ImpersonateServiceJobs { get; set; }
    public bool ClearAccountingAfterSubmitPrint { get; set; }
    public bool ClearAccountingAfterSubmitCopy { get; set; }
    public bool ClearAccountingAfterSubmitScan { get; set; }
    public string? RoleToForceSubmitPaused { get; set; }
}
