using System;
using System.Threading.Tasks;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Runs work on the user interface's thread. Without a user interface, as here, the work runs
    /// at once on the calling thread.
    /// </summary>
    public static class LantavoDispatcherHelper
    {
        public static Task RunNormalPriorityAsync(Action action)
        {
            action();
            return Task.CompletedTask;
        }
    }
}
