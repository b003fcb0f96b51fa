// Stand-in for System.Management.ManagementEventWatcher: instead of WMI it watches the devices the
// system lists under /sys/bus/usb/devices, the Linux counterpart of Win32_PnPEntity instances, and
// raises EventArrived for an __InstanceCreationEvent query when a device appears and for an
// __InstanceDeletionEvent query when one goes, checking at the query's WithinInterval.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Management
{
	public class ManagementEventWatcher : IDisposable
	{
		const string DeviceFolder = "/sys/bus/usb/devices";

		readonly WqlEventQuery _query;

		Timer _timer;

		HashSet<string> _devices;

		public event EventArrivedEventHandler EventArrived;

		public ManagementEventWatcher(WqlEventQuery query)
		{
			_query = query;
		}

		public void Start()
		{
			var interval = _query.WithinInterval > TimeSpan.Zero ? _query.WithinInterval : TimeSpan.FromSeconds(1);
			_devices = ListDevices();
			_timer = new Timer(_ => Check(), null, interval, interval);
		}

		public void Stop()
		{
			_timer?.Dispose();
			_timer = null;
		}

		public void Dispose()
		{
			Stop();
		}

		void Check()
		{
			var devices = ListDevices();
			var arrived = _query.EventClassName == "__InstanceCreationEvent"
				? devices.Except(_devices).Any()
				: _query.EventClassName == "__InstanceDeletionEvent" && _devices.Except(devices).Any();
			_devices = devices;
			if (arrived)
			{
				EventArrived?.Invoke(this, new EventArrivedEventArgs());
			}
		}

		static HashSet<string> ListDevices()
		{
			return Directory.Exists(DeviceFolder)
				? new HashSet<string>(Directory.EnumerateFileSystemEntries(DeviceFolder))
				: new HashSet<string>();
		}
	}
}
