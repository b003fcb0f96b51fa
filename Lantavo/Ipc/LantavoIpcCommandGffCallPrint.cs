using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Inter process command to call print in a thread
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandGffCallPrint : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the print task.
        /// </summary>
        /// <value>
        /// The print task.
        /// </value>
        [DataMember]
        public LantavoPrintTask PrintTask { get; private set; }

        /// <summary>
        /// Gets the printer.
        /// </summary>
        /// <value>
        /// The printer.
        /// </value>
        [DataMember]
        public LantavoPrinterInfo Printer { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [add debug borderline].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add debug borderline]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool AddDebugBorderline { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandGffCallPrint" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandGffCallPrint(LantavoGffCommandParameterPrint command, Guid info)
            : this(info)
        {
            // A null parameter object fails here before any member is read.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // Printer and print task are copied as they stand; neither is checked for null.
            Printer = command.Printer;
            PrintTask = command.PrintTask;
            // The debug borderline flag is carried unchanged; it is left out of the text form
            // below.
            AddDebugBorderline = command.AddDebugBorderline;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandGffCallPrint"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcCommandGffCallPrint(Guid info)
            : base(info)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Only Printer and PrintTask are appended to the base text; the debug flag is not.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", Printer={0}, PrintTask={1}", Printer, PrintTask);
        }

        #endregion
    }
}
