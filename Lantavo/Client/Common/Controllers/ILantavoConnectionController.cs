namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The client's connection to the server.
    /// </summary>
    public interface ILantavoConnectionController
    {
        bool IsLoggedOn { get; }
    }
}
