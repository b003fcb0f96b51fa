/*
 * Pairs an authentication URL with the Guid that identifies that authentication.
 */
using System;

namespace DORRELOR.BoundaryContracts.Mailbox;

public record AuthenticationData
{
    public string AuthenticationUrl { get; set; } = null!;

    public Guid AuthenticationId { get; set; }
}
