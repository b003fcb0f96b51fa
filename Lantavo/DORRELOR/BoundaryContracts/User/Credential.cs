namespace DORRELOR.BoundaryContracts.User;

/// <summary>
/// Represents authentication data provided by a user to assert their identity
/// </summary>
public class Credential
{
    public string Identifier { get; set; } = string.Empty;

    public string? EncryptedPassword { get; set; }
    public byte[]? EncryptedPasswordNonce { get; set; }
    public string? EncryptedPasswordPublicKey { get; set; }

    public byte[]? HashedPasswordToken { get; set; }

    /// <summary>
    /// CardId may be null even when UseCardId is true, so readers must check both.
    /// </summary>
    public bool UseCardId { get; set; }
    public string? CardId { get; set; }
}
