using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The graphics data reply.
	/// </summary>
	[DataContract]
	public class GraphicsDataReply : IpcCommandBase
	{
		/// <summary>
		/// The data of the reply.
		/// </summary>
		[DataMember]
		private readonly byte[] _data;

		/// <summary>
		/// Gets the requested data.
		/// </summary>
		/// <returns>The data block.</returns>
		public byte[] GetData()
		{
			// Returns the stored array itself rather than a copy, so callers that change it change
			// the reply.
			return _data;
		}

		/// <summary>
		/// Gets a value indicating whether the end of data has been reached.
		/// </summary>
		[DataMember]
		public bool EndOfData { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="GraphicsDataReply"/>.
		/// This message can only be used with the methods:
		/// <see cref="ImageGraphicEngine.GetPreviewDataPath(string)"/>,
		/// <see cref="ImageGraphicEngine.GetDitherDataPath(string)"/> and
		/// <see cref="ImageGraphicEngine.GetPcdNoAlphaDataPath(string)"/>
		/// </summary>
		/// <param name="data">The actual data.</param>
		/// <param name="endOfData">Indicating whether this is the last reply and there is no other data that could be requested.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public GraphicsDataReply(byte[] data, bool endOfData, Guid identifier)
			: base(identifier)
		{
			// Data may be null or empty; EndOfData alone tells the receiver that no further block
			// follows.
			_data = data;
			EndOfData = endOfData;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Null data gives "Data.Length=" with nothing after it; the bytes themselves are never
			// logged, only their count.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", Data.Length=" + _data?.Length.ToString(CultureInfo.InvariantCulture));
		}
	}
}
