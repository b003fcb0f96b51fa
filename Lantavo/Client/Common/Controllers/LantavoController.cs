using System;
using System.Threading.Tasks;
using De.Lantavo.Common;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Base of the controllers that work on the server's data: a change the server announces runs
    /// the executor registered for it.
    /// </summary>
    public class LantavoController : LantavoControllerBase
    {
        private readonly ILantavoChangesManager _changesManager;
        private ChangeDictionary _changeDictionary = new ChangeDictionary();

        protected ILantavoCommunicationContext CommunicationContext { get; }

        protected ILantavoConnectionController ConnectionController { get; }

        public LantavoController(ILantavoCommunicationContext communicationContext, ILantavoChangesManager changesManager, ILantavoConnectionController connectionController)
            : base(async: true)
        {
            CommunicationContext = communicationContext ?? throw new ArgumentNullException(nameof(communicationContext));
            _changesManager = changesManager ?? throw new ArgumentNullException(nameof(changesManager));
            ConnectionController = connectionController ?? throw new ArgumentNullException(nameof(connectionController));
        }

        /// <summary>
        /// Ends construction: runs the initializer, registers the executors for the announced
        /// changes and starts the initial executors.
        /// </summary>
        protected void FinalizeConstructor(Func<Task> initialize, ChangeDictionary changeDictionary, LantavoTaskExecutionHelper[] initialExecutors)
        {
            initialize?.Invoke();
            _changeDictionary = changeDictionary ?? new ChangeDictionary();
            _changesManager.Changed += ChangesManager_Changed;
            foreach (var executor in initialExecutors ?? Array.Empty<LantavoTaskExecutionHelper>())
            {
                _ = executor.RunAsync();
            }
        }

        private void ChangesManager_Changed(object sender, LantavoChanges change)
        {
            if (_changeDictionary.TryGetValue(change, out var executor))
            {
                _ = executor.RunAsync();
            }
        }
    }
}
