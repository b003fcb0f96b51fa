/*
 * Declares the contract for a command manager that is set up once through Initialize, takes
 * commands built from LantavoGffCommandParameter values, optionally tagged with a reference id,
 * and reports their outcome through finished, error, canceled and multipage events.
 */
using System;

namespace De.Lantavo.GraphicsEngine
{
    public interface ILantavoGraphicsCoreCommandManager
    {
        event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandFinished;
        event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandError;
        event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandCanceled;
        event EventHandler<LantavoExecutingCommandMultipagePsEventArgs> ExecutingCommandMultipagePs;

        void Initialize(
            int numberOfGraphicsCores, 
            bool killIdleGraphicsEngines,
            string graphicsEngineDataPath,
            string graphicsEngineDebugPath,
            bool verbose,
            int maximumTextRenderSize,
            bool useCheckGamutEx);
        void AddCommandFromParameter(LantavoGffCommandParameter parameter);
        void AddCommandFromParameter(LantavoGffCommandParameter parameter, long referenceId);
        void AddCommandFromParameter(LantavoGffCommandParameter parameter, long referenceId, bool includeLikeAdd);
        /// <summary>
        /// All three ClearAllCommands overloads return an int; they select the commands to drop
        /// either all at once, by reference id, or by a predicate over LantavoGffCommand.
        /// </summary>
        int ClearAllCommands();
        int ClearAllCommands(long referenceId);
        int ClearAllCommands(Func<LantavoGffCommand, bool> predicate);
        void ProcessNextCommand();
        bool StopGraphicsEngineByCommandParameter(LantavoGffCommandParameter gffCommandParameter);
        void StopEngine();
    }
}
