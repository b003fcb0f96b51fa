/*
 * Reports, for the authentication identified by a Guid, whether it was canceled.
 */
using System;

namespace DORRELOR.BoundaryContracts.Mailbox;

public record FinishAuthenticationCommand
{
    public bool Canceled { get; set; }
    public Guid AuthenticationId { get; set; }
}
