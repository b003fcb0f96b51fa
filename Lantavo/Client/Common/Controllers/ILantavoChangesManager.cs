using System;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Tells the client's controllers what the server has changed.
    /// </summary>
    public interface ILantavoChangesManager
    {
        event EventHandler<LantavoChanges> Changed;
    }
}
