using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Reply to a PS page data command.
	/// </summary>
	[DataContract]
	public class MultipagePsReply : IpcCommandBase
	{
		/// <summary>
		/// Sets the path to the PS page.
		/// </summary>
		[DataMember]
		public string PageFilePath { get; private set; }

		/// <summary>
		/// Sets the page index.
		/// </summary>
		[DataMember]
		public int PageIndex { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="MultipagePsReply"/>.
		/// Used when <see cref="CallMultipagePsCommand"/> was called.
		/// </summary>
		/// <param name="pageFilePath">The full path to the PS page file.</param>
		/// <param name="pageIndex">The index of the page processed.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public MultipagePsReply(string pageFilePath, int pageIndex, Guid identifier)
			: base(identifier)
		{
			// Path and index are stored unchecked; a null path or a negative index reaches the
			// receiver unchanged.
			PageFilePath = pageFilePath;
			PageIndex = pageIndex;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// The label reads FilePath although the property is named PageFilePath; log searches
			// must use the label.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", FilePath={0}, PageIndex={1}",
				PageFilePath, PageIndex);
		}
	}
}
