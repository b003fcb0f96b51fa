using System;
using System.Diagnostics;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Writes the trace output of all parts onto <see cref="Trace"/>; the listeners of the host decide where it goes.
    /// </summary>
    public static class LantavoTracer
    {
        #region Methods

        /// <summary>
        /// Traces a debug message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceDebug(string format, params object[] args)
        {
            Trace.WriteLine(LantavoNewToolsPortable.InvariantGuardedFormat(format, args), "Debug");
        }

        /// <summary>
        /// Traces an information message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceInfo(string format, params object[] args)
        {
            Trace.TraceInformation(LantavoNewToolsPortable.InvariantGuardedFormat(format, args));
        }

        /// <summary>
        /// Traces a warning message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceWarning(string format, params object[] args)
        {
            Trace.TraceWarning(LantavoNewToolsPortable.InvariantGuardedFormat(format, args));
        }

        /// <summary>
        /// Traces an error message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceError(string format, params object[] args)
        {
            Trace.TraceError(LantavoNewToolsPortable.InvariantGuardedFormat(format, args));
        }

        /// <summary>
        /// Traces a state the code does not expect to reach.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceThisCannotHappen(string format, params object[] args)
        {
            Trace.TraceError("This cannot happen: " + LantavoNewToolsPortable.InvariantGuardedFormat(format, args));
        }

        /// <summary>
        /// Traces an exception with its stack trace.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void TraceException(Exception exception)
        {
            Trace.TraceError(Convert.ToString(exception));
        }

        /// <summary>
        /// Traces an exception with its stack trace and a message.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceException(Exception exception, string format, params object[] args)
        {
            Trace.TraceError(LantavoNewToolsPortable.InvariantGuardedFormat(format, args) + Environment.NewLine + Convert.ToString(exception));
        }

        /// <summary>
        /// Traces a message about an exception that is not at hand.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceException(string format, params object[] args)
        {
            Trace.TraceError(LantavoNewToolsPortable.InvariantGuardedFormat(format, args));
        }

        /// <summary>
        /// Traces the message and the type of an exception, without the stack trace.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void TraceExceptionMessageAndType(Exception exception)
        {
            Trace.TraceError(exception.MessageAndType());
        }

        /// <summary>
        /// Traces a message with the message and the type of an exception, without the stack trace.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void TraceExceptionMessageAndType(Exception exception, string format, params object[] args)
        {
            Trace.TraceError(LantavoNewToolsPortable.InvariantGuardedFormat(format, args) + " " + exception.MessageAndType());
        }

        #endregion // Methods
    }
}
