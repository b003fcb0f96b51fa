namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Represents an authenticated "right assignment" regarding a user
/// </summary>
public class Claim
{
    public string? ClaimType { get; set; }
    public string? Resource { get; set; }
    public string? Right { get; set; }
}
