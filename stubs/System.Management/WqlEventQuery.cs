// Stand-in for System.Management.WqlEventQuery: the parts of a WQL event query a watcher reads.
using System;

namespace System.Management
{
	/// <summary>
	/// An event query such as "SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_PnPEntity'".
	/// </summary>
	public class WqlEventQuery
	{
		public string EventClassName { get; set; }

		public TimeSpan WithinInterval { get; set; }

		public string Condition { get; set; }
	}
}
