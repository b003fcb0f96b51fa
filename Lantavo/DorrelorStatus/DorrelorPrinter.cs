using CommunityToolkit.Mvvm.ComponentModel;

namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// A printer found by discovery; the details are read by
	/// <see cref="DorrelorPrinterManager.GetPrinterDetail(DorrelorPrinter)"/>.
	/// </summary>
	public class DorrelorPrinter : ObservableObject
	{
		public string IPAddress { get; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string Location { get; set; }
		public string SerialNumber { get; set; }
		/// <summary>Marker life count (Printer MIB).</summary>
		public long? TotalRun { get; set; }
		/// <summary>Toner level in percent of its capacity.</summary>
		public long? TonerLevel { get; set; }
		public string PrintNetUrl { get; }

		public DorrelorPrinter(System.Net.IPAddress address)
		{
			IPAddress = address.ToString();
			PrintNetUrl = "http://" + (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? "[" + IPAddress + "]" : IPAddress) + "/";
		}

		/// <summary>
		/// Tells the view that all details changed.
		/// </summary>
		internal void RaiseDetailsChanged() => OnPropertyChanged(string.Empty);

		public override string ToString() => Name + " (" + IPAddress + ")";
	}
}
