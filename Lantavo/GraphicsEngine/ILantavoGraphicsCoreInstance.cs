/*
 * Describes one graphics engine core as LantavoGraphicsCoreManager uses it. The manager picks a
 * core by reading Busy, CurrentCommand and Initialized, keeps core ids unique through Id, and
 * calls ExecuteCommand. It listens to CoreFailed, CoreInitialized, ExecutingCommandFinished,
 * ExecutingCommandError and ExecutingCommandMultipagePs.
 */
using System;

namespace De.Lantavo.GraphicsEngine
{
    public interface ILantavoGraphicsCoreInstance
    {
        event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandFinished;
        event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandError;
        event EventHandler<LantavoExecutingCommandCostTrackingEventArgs> ExecutingCommandCostTracking;
        event EventHandler<LantavoExecutingCommandProgressEventArgs> ExecutingCommandProgress;
        event EventHandler<EventArgs> CoreFailed;
        event EventHandler<EventArgs> CoreInitialized;
        event EventHandler<LantavoExecutingCommandMultipagePsEventArgs> ExecutingCommandMultipagePs;
        event EventHandler<LantavoExecutingCommandGraphicsDataEventArgs> ExecutingCommandGraphicsData;
        event EventHandler<LantavoExecutingCommandGraphicsDataInitEventArgs> ExecutingCommandGraphicsDataInit;

        /// <summary>
        /// Settable from outside because the manager sets it when it reserves a core and clears it
        /// when a command finishes or fails.
        /// </summary>
        bool Busy { get; set; }
        LantavoGffCommand CurrentCommand { get; }
        bool Initialized { get; }
        int Id { get; }

        void ExecuteCommand(LantavoGffCommand gffCommand);
    }
}
