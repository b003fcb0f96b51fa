using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a print graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterPrint : LantavoGffCommandParameter
	{
		/// <summary>
		/// Gets the print task.
		/// </summary>
		/// <value>
		/// The print task.
		/// </value>
		public LantavoPrintTask PrintTask { get; private set; }

		/// <summary>
		/// Gets the printer.
		/// </summary>
		/// <value>
		/// The printer.
		/// </value>
		public LantavoPrinterInfo Printer { get; private set; }

		/// <summary>
		/// should print a debug border line on print object level
		/// </summary>
		public bool AddDebugBorderline { get; private set; }

		/// <summary>
		/// Event handler for cost tracking notifications.
		/// </summary>
		public EventHandler<LantavoExecutingCommandCostTrackingEventArgs> CostTrackingEventHandler { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterPrint" /> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="printer">The printer.</param>
		/// <param name="printTask">The print task.</param>
		/// <param name="addDebugBorder">add debug border (red line) on printable area</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="costTrackingEventHandler">Event handler for the CostTrackingData notification.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		public LantavoGffCommandParameterPrint(LantavoGffCommandPriority commandPriority, LantavoPrinterInfo printer, LantavoPrintTask printTask, bool addDebugBorder, object tag, EventHandler<LantavoExecutingCommandCostTrackingEventArgs> costTrackingEventHandler, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
			: base(LantavoGffCommandType.Print, commandPriority, tag, progressEventHandler)
		{
			// Printer is stored by reference; only the print task is cloned.
			Printer = printer ?? throw new ArgumentNullException("printer");
			if (printTask == null)
			{
				throw new ArgumentNullException("printTask");
			}

			// The engine gets a cloned task and cloned print objects, so the caller's task is not
			// changed by printing.
			PrintTask = ClonePrintTaskForGraphicsEngine(printTask);
			AddDebugBorderline = addDebugBorder;
			CostTrackingEventHandler = costTrackingEventHandler;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterPrint" /> class.
		/// </summary>
		/// <param name="commandType">Type of the command.</param>
		/// <param name="commandPriority"></param>
		/// <param name="printer">The printer.</param>
		/// <param name="printTask">The print task.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="costTrackingEventHandler">Event handler for the CostTrackingData notification.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		protected LantavoGffCommandParameterPrint(LantavoGffCommandType commandType, LantavoGffCommandPriority commandPriority, LantavoPrinterInfo printer, LantavoPrintTask printTask, object tag, EventHandler<LantavoExecutingCommandCostTrackingEventArgs> costTrackingEventHandler, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
			: base(commandType, commandPriority, tag, progressEventHandler)
		{
			Printer = printer ?? throw new ArgumentNullException("printer");
			if (printTask == null)
			{
				throw new ArgumentNullException("printTask");
			}

			PrintTask = ClonePrintTaskForGraphicsEngine(printTask);
			CostTrackingEventHandler = costTrackingEventHandler;
			// For derived command types the debug border is always off; only the public
			// constructor can turn it on.
			AddDebugBorderline = false;
		}
	}
}
