namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Represents a switchable setting in the MFD
/// </summary>
public class Feature
{
    public string Identifier { get; set; } = string.Empty;
    public string? LocalizationKey { get; set; }

    public bool IsActive { get; set; }
    public bool IsReassignable { get; set; }
}
