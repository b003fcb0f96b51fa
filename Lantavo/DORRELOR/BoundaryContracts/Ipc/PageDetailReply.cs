using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The page detail command reply.
	/// </summary>
	[DataContract]
	public class PageDetailReply : IpcCommandBase
	{
		/// <summary>
		/// Sets the page detail.
		/// </summary>
		[DataMember]
		public PageDetail PageDetail { get; private set; }

		/// <summary>
		/// Sets the index within the page details.
		/// </summary>
		[DataMember]
		public int IndexWithinPageDetails { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="PageDetailReply"/>.
		/// This message is used by several methods <see cref="PdfGraphicEngine"/> methods.
		/// </summary>
		/// <param name="pageDetail">The detected page detail.</param>
		/// <param name="indexWithinPageDetails">The index of the current <see cref="PageDetail"/> within the page detail list</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public PageDetailReply(PageDetail pageDetail, int indexWithinPageDetails, Guid identifier)
			: base(identifier)
		{
			// Page detail is required, so the index below always refers to a real detail object.
			PageDetail = pageDetail ?? throw new ArgumentNullException(nameof(pageDetail));
			IndexWithinPageDetails = indexWithinPageDetails;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Logs the index under the short label "Index" rather than the property name.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", PageDetail={0}, Index={1}",
				PageDetail, IndexWithinPageDetails);
		}
	}
}
