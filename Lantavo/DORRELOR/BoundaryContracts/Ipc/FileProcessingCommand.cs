using System;
using DORRELOR.BoundaryContracts.GraphicEngines;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// A file processing command
	/// </summary>
	[DataContract]
	public class FileProcessingCommand : IpcCommandBase
	{
		#region Public Properties

		/// <summary>
		/// Sets the input file
		/// </summary>
		[DataMember]
		public string InputFile { get; private set; }

		/// <summary>
		/// Sets the output file
		/// </summary>
		[DataMember]
		public string OutputFile { get; private set; }

		/// <summary>
		/// Sets the <see cref="DORRELOR.BoundaryContracts.GraphicEngines.FileFormatOutputSettings"/>.
		/// </summary>
		[DataMember]
		public FileFormatOutputSettings FileFormatOutputSettings { get; private set; }

		/// <summary>
		/// Sets the indicator whether to append scan pages to an existing <see cref="OutputFile"/>.
		/// </summary>
		[DataMember]
		public bool DoAppend { get; private set; }

		/// <summary>
		/// Sets the <see cref="Resolution"/>.
		/// </summary>
		[DataMember]
		public Resolution Resolution { get; private set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Defines a new instance of class <see cref="FileProcessingCommand"/>.
		/// </summary>
		/// <param name="inputFile">The path to the input file.</param>
		/// <param name="outputFile">The path to the output file.</param>
		/// <param name="fileFormatOutputSettings">Sets the file format on the output file to the defined value(s).</param>
		/// <param name="doAppend">Appends a scan page to an existing file (where possible).</param>
		/// <param name="resolution">Overrides the resolution given in the input metadata</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public FileProcessingCommand(
			string inputFile, string outputFile, FileFormatOutputSettings fileFormatOutputSettings,
			bool doAppend, Resolution resolution, Guid identifier) : base(identifier)
		{
			// Nothing is validated: null paths, null settings or a null resolution pass through,
			// and a null resolution presumably means no override.
			InputFile = inputFile;
			OutputFile = outputFile;
			FileFormatOutputSettings = fileFormatOutputSettings;
			DoAppend = doAppend;
			Resolution = resolution;
		}

		#endregion
	}
}
