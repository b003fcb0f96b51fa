/*
 * Holds optional dealer contact details (name, supplies and service numbers, website), plus the
 * customer name and machine location.
 */
using System;

namespace DORRELOR.BoundaryContracts.Settings;

public class DealerSetting
{
    public string? Name { get; set; }
    public string? SuppliesNumber { get; set; }
    public string? ServiceNumber { get; set; }
    public string? WebsiteName { get; set; }
    public Uri? WebsiteUrl { get; set; }
    public string? CustomerName { get; set; }
    public string? MachineLocation { get; set; }
}
