using System;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Call PS page data command to the GFF.
	/// </summary>
	[DataContract]
	public class CallMultipagePsCommand : IpcCommandBase
	{
		/// <summary>
		/// Sets the <see cref="PrintObject" />
		/// </summary>
		[DataMember]
		public PrintObject PrintObject { get; private set; }

		/// <summary>
		/// Sets the <see cref="IccSetting"/>
		/// </summary>
		[DataMember]
		public IccContainer IccSetting { get; private set; }


		/// <summary>
		/// Defines an instance of class <see cref="CallMultipagePsCommand" />
		/// </summary>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="printObject">The <see cref="PrintObject" />.</param>
		/// <param name="iccSetting">The <see cref="IccContainer" />.</param>
		public CallMultipagePsCommand(Guid identifier, PrintObject printObject, IccContainer iccSetting) : base(identifier)
		{
			// Both arguments are required; a null print object or ICC container fails here, before
			// the command can be serialized and sent.
			PrintObject = printObject ?? throw new ArgumentNullException(nameof(printObject));
			IccSetting = iccSetting ?? throw new ArgumentNullException(nameof(iccSetting));
		}
	}
}
