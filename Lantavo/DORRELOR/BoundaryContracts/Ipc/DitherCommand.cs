using System;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The dither command.
	/// </summary>
	[DataContract]
	public class DitherCommand : IpcCommandBase
	{
		/// <summary>
		/// Sets the full path to the output file.
		/// </summary>
		[DataMember]
		public string OutputFile { get; private set; }

		/// <summary>
		/// Sets the <see cref="PrintObject" />
		/// </summary>
		[DataMember]
		public PrintObject PrintObject { get; private set; }

		/// <summary>
		/// Sets the <see cref="IccContainer"/>
		/// </summary>
		[DataMember]
		public IccContainer IccContainer { get; private set; }


		/// <summary>
		/// Defines an instance of class <see cref="DitherCommand" />
		/// </summary>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="outputFile">The full path to the output file.</param>
		/// <param name="printObject">The <see cref="PrintObject" />.</param>
		/// <param name="iccContainer">The <see cref="IccContainer" />.</param>
		public DitherCommand(Guid identifier, string outputFile, PrintObject printObject, IccContainer iccContainer) : base(identifier)
		{
			// All three inputs are required; the checks run in this order, so a null print object
			// is reported before a null output path.
			PrintObject = printObject ?? throw new ArgumentNullException(nameof(printObject));
			OutputFile = outputFile ?? throw new ArgumentNullException(nameof(outputFile));
			IccContainer = iccContainer ?? throw new ArgumentNullException(nameof(iccContainer));
		}
	}
}
