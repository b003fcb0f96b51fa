// Stand-in for the graphics engine process "GraphicsEngineClient6\LantavoGraphicsEngineClient6.exe"
// that LantavoIpcServer starts for every graphics core (LantavoGraphicsCoreIpc). It connects the named pipe,
// loads the renderer plug-in through the project's LantavoGraphicsEngineFactoryFactory on Init and
// runs the commands on it (LantavoGraphicsEngineClient).
using System;

namespace De.Lantavo.GraphicsEngine.Client
{
    /// <summary>
    /// Entry point of the engine process.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the engine until the host closes the pipe.
        /// </summary>
        /// <param name="args">The pipe id, the pipe prefix of the host and its temp folder.</param>
        /// <returns>0 when the host closed the pipe, 1 on a lost or failed connection.</returns>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: LantavoGraphicsEngineClient6 <pipe id> [<prefix> <temp folder>]");
                return 2;
            }

            using (var client = new LantavoGraphicsEngineClient(args[0]))
            {
                return client.Run() ? 0 : 1;
            }
        }
    }
}
