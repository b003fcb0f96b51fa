namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// A controller that scans through a scan service.
    /// </summary>
    public interface ILantavoScanController
    {
    }
}
