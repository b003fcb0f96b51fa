namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Whether a controller is connected to its service.
    /// </summary>
    public enum ConnectionState
    {
        None,
        Connected
    }
}
