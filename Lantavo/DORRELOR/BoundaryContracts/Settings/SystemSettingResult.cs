/*
 * Reports the result of a system setting as success, failure, or a required reboot.
 */
namespace DORRELOR.BoundaryContracts.Settings;

public enum SystemSettingResult { Success, Failure, RebootRequired }
