/*
 * Finds printers over SNMP and reads the details of one printer. Discovery runs in two passes:
 * first every target is asked for its system description and name, then the agents that answered
 * are asked for the Printer MIB printer name, and only those that give one are kept. IsDiscovering
 * and IsValidating are raised around each pass, so a view can show progress. Each call builds a
 * new client from CurrentSettings, so a changed community applies to the next call.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Lantavo.Stubs.Snmp;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace De.Lantavo.DorrelorStatus
{
	/// <summary>
	/// Finds printers by SNMP with the configured community, keeps those that answer the Printer MIB
	/// and reads the details of one printer.
	/// </summary>
	public class DorrelorPrinterManager : ObservableObject
	{
		#region Private Fields

		private const int SnmpPort = 161;
		private const int SnmpTimeoutMilliseconds = 3000;

		private const string SysDescrOid = "1.3.6.1.2.1.1.1.0";
		private const string SysNameOid = "1.3.6.1.2.1.1.5.0";
		private const string SysLocationOid = "1.3.6.1.2.1.1.6.0";
		private const string PrtGeneralPrinterNameOid = "1.3.6.1.2.1.43.5.1.1.16.1";
		private const string PrtGeneralSerialNumberOid = "1.3.6.1.2.1.43.5.1.1.17.1";
		private const string PrtMarkerLifeCountOid = "1.3.6.1.2.1.43.10.2.1.4.1.1";
		private const string PrtMarkerSuppliesMaxCapacityOid = "1.3.6.1.2.1.43.11.1.1.8.1.1";
		private const string PrtMarkerSuppliesLevelOid = "1.3.6.1.2.1.43.11.1.1.9.1.1";

		private bool _isDiscovering;
		private bool _isValidating;

		#endregion Private Fields

		#region Public Properties

		public DorrelorPrinterManagerSettings CurrentSettings { get; } = new DorrelorPrinterManagerSettings();

		public bool IsDiscovering
		{
			get => _isDiscovering;
			private set => SetProperty(ref _isDiscovering, value);
		}

		public bool IsValidating
		{
			get => _isValidating;
			private set => SetProperty(ref _isValidating, value);
		}

		#endregion Public Properties

		#region DiscoverPrinters

		/// <summary>
		/// Asks the discovery address and the user-defined printers for their system description, then
		/// validates the agents that answered: only those answering the Printer MIB are printers.
		/// </summary>
		public List<DorrelorPrinter> DiscoverPrinters()
		{
			SnmpClient client = CreateClient();
			var targets = new List<IPAddress>();
			// The discovery address comes first, then the user-defined printers. Entries that do
			// not parse are skipped without notice, as are IPv6 addresses when IPv4Only is set;
			// for example, "fe80::1" is dropped.
			foreach (string entry in CurrentSettings.UserDefinedPrinters.Prepend(CurrentSettings.DiscoveryAddress))
			{
				if (IPAddress.TryParse(entry, out IPAddress address)
					&& (!CurrentSettings.IPv4Only || address.AddressFamily == AddressFamily.InterNetwork))
				{
					targets.Add(address);
				}
			}

			Dictionary<IPAddress, object[]> agents;
			IsDiscovering = true;
			try
			{
				// The answers are keyed by address, with values in the order of the requested
				// OIDs: [0] is the description and [1] is the name.
				agents = client.Get(targets, SysDescrOid, SysNameOid);
			}
			finally
			{
				// The finally block clears the flag even when Get throws; the exception still
				// reaches the caller.
				IsDiscovering = false;
			}

			IsValidating = true;
			try
			{
				return client.Get(agents.Keys, PrtGeneralPrinterNameOid)
					.Where(answer => answer.Value[0] != null)
					.Select(answer => new DorrelorPrinter(answer.Key)
					{
						Description = (string)agents[answer.Key][0],
						Name = (string)agents[answer.Key][1] ?? (string)answer.Value[0]
					})
					.OrderBy(printer => printer.IPAddress)
					.ToList();
			}
			finally
			{
				IsValidating = false;
			}
		}

		#endregion DiscoverPrinters

		#region GetPrinterDetail

		/// <summary>
		/// Reads the printer's name, description, location, serial number, total run and toner level.
		/// </summary>
		/// <exception cref="TimeoutException">The printer did not answer.</exception>
		public void GetPrinterDetail(DorrelorPrinter printer)
		{
			var address = IPAddress.Parse(printer.IPAddress);
			// No entry for the address means no answer, which is reported as a TimeoutException.
			if (!CreateClient().Get(new[] { address }, SysNameOid, SysDescrOid, SysLocationOid, PrtGeneralSerialNumberOid,
				PrtMarkerLifeCountOid, PrtMarkerSuppliesMaxCapacityOid, PrtMarkerSuppliesLevelOid).TryGetValue(address, out object[] values))
			{
				throw new TimeoutException("The printer " + printer.IPAddress + " did not answer.");
			}

			printer.Name = (string)values[0];
			printer.Description = (string)values[1];
			printer.Location = (string)values[2];
			printer.SerialNumber = (string)values[3];
			printer.TotalRun = (long?)values[4];
			// The level is given in percent of capacity, with integer division: a capacity of 2000
			// and a level of 500 give 25. The value is null when the capacity is not positive or
			// the level is negative, as the Printer MIB uses negative values for unknown states.
			printer.TonerLevel = values[5] is long capacity && capacity > 0 && values[6] is long level && level >= 0 ? level * 100 / capacity : null;
			// The setters above do not notify, so one change event covering all properties is
			// raised after they are set.
			printer.RaiseDetailsChanged();
		}

		#endregion GetPrinterDetail

		private SnmpClient CreateClient() => new SnmpClient(CurrentSettings.SnmpCommunity, SnmpPort, SnmpTimeoutMilliseconds);
	}
}
