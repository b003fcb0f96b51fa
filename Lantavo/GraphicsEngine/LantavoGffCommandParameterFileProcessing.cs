using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a file processing graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterFileProcessing : LantavoGffCommandParameter
	{
		/// <summary>
		/// Gets the input file name.
		/// </summary>
		/// <value>
		/// The input file name.
		/// </value>
		public string InputFileName { get; protected set; }

		/// <summary>
		/// Gets the output file name.
		/// </summary>
		/// <value>
		/// The output file name.
		/// </value>
		public string OutputFileName { get; protected set; }

		/// <summary>
		/// Gets the stamp settings.
		/// </summary>
		public LantavoStampSetting StampSettings { get; }

		/// <summary>
		/// Gets a value indicating whether this command does the demo stamp.
		/// </summary>
		public bool DoDemoStamp { get; }

		/// <summary>
		/// Gets the file format output settings.
		/// </summary>
		public LantavoFileFormatOutputSetting FileFormatOutputSettings { get; }

		/// <summary>
		/// Gets a value indicating whether to append.
		/// </summary>
		public bool DoAppend { get; }

		/// <summary>
		/// Gets the resolution.
		/// </summary>
		public LantavoResolution Resolution { get; }

		/// <summary>
		/// Gets the aoi.
		/// </summary>
		public LantavoMillimeterRectangle Aoi { get; }

		/// <summary>
		/// Gets the rotation.
		/// </summary>
		public LantavoRotation Rotation { get; }

		/// <summary>
		/// Gets the filter chain.
		/// </summary>
		/// <value>
		/// The filter chain.
		/// </value>
		public LantavoFilterChain FilterChain { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterFileProcessing"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="inputFileName">Name of the input file.</param>
		/// <param name="outputFileName">Name of the output file.</param>
		/// <param name="fileFormatOutputSettings">The file format output settings.</param>
		/// <param name="doAppend">if set to <c>true</c> [do append].</param>
		/// <param name="resolution">The resolution.</param>
		/// <param name="stampSettings">The stamp settings.</param>
		/// <param name="doDemoStamp">if set to <c>true</c> [do demo stamp].</param>
		/// <param name="aoi">The aoi.</param>
		/// <param name="rotation">The rotation.</param>
		/// <param name="filterChain">The filter chain.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		public LantavoGffCommandParameterFileProcessing(LantavoGffCommandPriority commandPriority, string inputFileName, string outputFileName, LantavoFileFormatOutputSetting fileFormatOutputSettings, bool doAppend, LantavoResolution resolution, LantavoStampSetting stampSettings, bool doDemoStamp, LantavoMillimeterRectangle aoi, LantavoRotation rotation, LantavoFilterChain filterChain, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
			: base(LantavoGffCommandType.FileProcessing, commandPriority, tag, progressEventHandler)
		{
			// Input, output and output format settings are mandatory; the remaining reference
			// arguments may be null.
			InputFileName = inputFileName ?? throw new ArgumentNullException("inputFileName");
			OutputFileName = outputFileName ?? throw new ArgumentNullException("outputFileName");
			FileFormatOutputSettings = fileFormatOutputSettings ?? throw new ArgumentNullException("fileFormatOutputSettings");
			DoAppend = doAppend;
			// clone contents
			Resolution = (resolution!=null ? resolution.DeepClone() : null);
			StampSettings = (stampSettings!=null ? stampSettings.DeepClone() : null);
			DoDemoStamp = doDemoStamp;
			Aoi = (aoi!=null ? aoi.DeepClone() : null);
			// Rotation is stored as given, without cloning.
			Rotation = rotation;
			FilterChain = (filterChain != null ? filterChain.DeepClone() : null);
		}
	}
}
