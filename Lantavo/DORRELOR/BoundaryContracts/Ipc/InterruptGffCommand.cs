using System;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Class that represents the interrupt gff IPC message (call command).
	/// It interrupts any gff command.
	/// </summary>
	[DataContract]
	public class InterruptGffCommand : IpcCommandBase
	{
		/// <summary>
		/// Defines a new instance of class <see cref="InterruptGffCommand"/>.
		/// </summary>
		public InterruptGffCommand(Guid identifier) : base(identifier)
		{
		}
	}
}
