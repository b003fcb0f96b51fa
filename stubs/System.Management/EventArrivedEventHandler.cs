// Stand-in for System.Management.EventArrivedEventHandler.
namespace System.Management
{
	public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);
}
