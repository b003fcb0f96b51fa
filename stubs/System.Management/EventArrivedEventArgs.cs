// Stand-in for System.Management.EventArrivedEventArgs.
using System;

namespace System.Management
{
	/// <summary>
	/// Tells that an event of the watched query arrived.
	/// </summary>
	public class EventArrivedEventArgs : EventArgs
	{
	}
}
