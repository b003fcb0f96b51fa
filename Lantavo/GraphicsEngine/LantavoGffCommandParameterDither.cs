using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a halftone graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterDither : LantavoGffCommandParameter
	{
		/// <summary>
		/// Gets the output file.
		/// </summary>
		public string OutputFile { get; protected set; }

		/// <summary>
		/// Job Printobject.
		/// </summary>
		public LantavoPrintObject PrintObject { get; private set; }

		/// <summary>
		/// ICC container for display.
		/// </summary>
		public LantavoIccContainer IccContainer { get; private set; }

		/// <summary>
		/// Gets the template file format setting (StampSetting).
		/// </summary>
		/// <value>
		/// The file format setting.
		/// </value>
		public LantavoFileFormatSetting FileFormatSetting { get; protected set; }

		/// <summary>
		/// Gets a value indicating whether to use a color stamp.
		/// </summary>
		/// <value><c>true</c> if use color stamp; otherwise, <c>false</c>.</value>
		public bool UseColorStamp { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterDither"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="printObject"> </param>
		/// <param name="outputFileName">Name of the output file.</param>
		/// <param name="iccContainer">ICC container for display</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="fileFormatSetting">The template file format settings (StampSetting).</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		/// <param name="useColorStamp">if set to <c>true</c> [use color stamp].</param>
		public LantavoGffCommandParameterDither(LantavoGffCommandPriority commandPriority, LantavoPrintObject printObject, string outputFileName, LantavoIccContainer iccContainer, object tag, LantavoFileFormatSetting fileFormatSetting, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, bool useColorStamp)
			: base(LantavoGffCommandType.Dither, commandPriority, tag, progressEventHandler)
		{
			// Checked before cloning, since the clone dereferences printObject and its PrintTask.
			if (printObject == null)
			{
				throw new ArgumentNullException("printObject");
			}

			// The command keeps a detached copy, so later edits to the caller's print object do
			// not reach the queued command.
			PrintObject = ClonePrintObjectForGraphicsEngine(printObject);
			OutputFile = outputFileName;
			IccContainer = iccContainer;
			FileFormatSetting = fileFormatSetting;
			UseColorStamp = useColorStamp;
		}
	}
}
