using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Data about all printed pages.
	/// </summary>
	[DataContract]
	public class CostTrackingDataReply : IpcCommandBase
	{
		/// <summary>
		/// Sets the <see cref="PrintObjectIdentifier"/>
		/// </summary>
		[DataMember]
		public string PrintObjectIdentifier { get; private set; }

		/// <summary>
		/// Sets the <see cref="GraphicEngines.CostTrackingData"/>
		/// </summary>
		[DataMember]
		public CostTrackingData CostTrackingData { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="CostTrackingDataReply"/>
		/// used when <see cref="CallMultipagePsCommand"/> was called.
		/// </summary>
		/// <param name="costTrackingData">The data passed by the generic generator.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="printObjectIdentifier">The identifier for the <see cref="GraphicEngines.PrintObject"/>.</param>
		public CostTrackingDataReply(CostTrackingData costTrackingData, string printObjectIdentifier, Guid identifier) : base(identifier)
		{
			// The print object identifier is stored unchecked and may be null or empty, unlike the
			// cost tracking data validated below.
			PrintObjectIdentifier = printObjectIdentifier;

			// Cost tracking data must be present; a reply without it throws instead of carrying an
			// empty payload.
			CostTrackingData =
				costTrackingData ?? throw new ArgumentNullException(nameof(costTrackingData));
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Output follows the base "Identifier=..." prefix; a null PrintObjectIdentifier prints
			// as an empty value rather than throwing.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture, ", PrintObjectIdentifier={0}, CostTrackingData={1}",
				PrintObjectIdentifier, CostTrackingData);
		}
	}
}
