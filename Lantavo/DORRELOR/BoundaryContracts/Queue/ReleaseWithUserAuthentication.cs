namespace DORRELOR.BoundaryContracts.Queue
{
    using System;

    /// <summary>
    ///     Information for <see cref="ReleaseRequestLevel.AsItWasSent" /> and a <see cref="RightsManagementMethod" /> of the
    ///     current user.
    /// </summary>
    [Obsolete(message: "WebAPI authorization already contains everything")]
    public class ReleaseWithUserAuthentication
    {
    }
}
