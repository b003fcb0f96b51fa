/*
 * Declares three ways for callers to hand work to the server's service: a plain call, an awaitable
 * call, and an awaitable call that yields a result.
 */
using System;
using System.Threading.Tasks;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Runs calls on the server's service.
    /// </summary>
    public interface ILantavoCommunicationContext
    {
        void Execute(Action<ILantavoServerService> action);

        Task ExecuteAsync(Action<ILantavoServerService> action);

        Task<TResult> ExecuteAsync<TResult>(Func<ILantavoServerService, TResult> func);
    }
}
