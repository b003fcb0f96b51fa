using System;
using System.Threading.Tasks;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Extensions for tasks.
    /// </summary>
    public static class LantavoTaskExtensions
    {
        /// <summary>
        /// Lets a task run on without waiting for it; when it fails, its exception is traced.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <param name="name">The name of the task, used in the trace.</param>
        public static void WaitNot(Task task, string name)
        {
            if (task == null)
            {
                throw new ArgumentNullException(nameof(task));
            }
            task.ContinueWith(
                t => LantavoTracer.TraceException(t.Exception, "The task '{0}' that was not waited for failed.", name),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
