using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The graphics data init reply.
	/// </summary>
	[DataContract]
	public class GraphicsDataInitReply : IpcCommandBase
	{
		/// <summary>
		/// Sets the data format.
		/// </summary>
		[DataMember]
		public GraphicsDataFormat DataFormat { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="GraphicsDataInitReply"/>.
		/// This message can only be used with the methods:
		/// <see cref="ImageGraphicEngine.GetPreviewDataPath(string)"/>,
		/// <see cref="ImageGraphicEngine.GetDitherDataPath(string)"/> and
		/// <see cref="ImageGraphicEngine.GetPcdNoAlphaDataPath(string)"/>
		/// </summary>
		/// <param name="dataFormat">The format of the data passed with <see cref="GraphicsDataReply"/>.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public GraphicsDataInitReply(GraphicsDataFormat dataFormat, Guid identifier)
			: base(identifier)
		{
			// Announces the format of the data that later GraphicsDataReply messages carry for the
			// same identifier.
			DataFormat = dataFormat;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", DataFormat={0}", DataFormat);
		}
	}
}
