using System.Collections.Generic;
using System.Net;

namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// The Status Manager's configuration: what discovery asks and where.
	/// </summary>
	public class DorrelorPrinterManagerSettings
	{
		/// <summary>
		/// Leaves IPv6 printers out of the list.
		/// </summary>
		public bool IPv4Only { get; set; }

		public string SnmpCommunity { get; set; } = "public";

		/// <summary>
		/// Addresses of printers to ask besides those answering the discovery request.
		/// </summary>
		public List<string> UserDefinedPrinters { get; } = new List<string>();

		/// <summary>
		/// Where the discovery request goes: the IPv4 broadcast address unless set, a subnet's broadcast address, or one agent's address.
		/// </summary>
		public string DiscoveryAddress { get; set; } = IPAddress.Broadcast.ToString();
	}
}
