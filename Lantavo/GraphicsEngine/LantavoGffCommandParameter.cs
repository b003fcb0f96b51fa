using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Security.Permissions;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

// The remoting lifetime defines how long a marshaled object remains active in a remote process. After that time, memory may be reclaimed by the garbage collector. 
// By default, the lifetime service of remote objects expires after 5 minutes.
// The method InitializeLifetimeService is called whenever the object is created by calls to new, Activator.CreateInstance, or Activator.GetObject. The default implementation does the following:
// Initializes an ILease instance that represents the ILease object associated with the current marshal-by-reference object.
// Sets the ILease.InitialLeaseTime property to five minutes.
// Sets the ILease.RenewOnCallTime property to two minutes.
// Sets the ILease.SponsorshipTimeout property to two minutes.
namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Containes parameters for a graphics engine command.
	/// </summary>
	[Serializable]
	public abstract class LantavoGffCommandParameter : MarshalByRefObject
	{
		/// <summary>
		/// Some additional data, that will be sent back, when the execution of the job is done.
		/// </summary>
		public object Tag { get; private set; }

		/// <summary>
		/// Type of command.
		/// </summary>
		public LantavoGffCommandType CommandType { get; private set; }

		/// <summary>
		/// Priority of command.
		/// </summary>
		public LantavoGffCommandPriority CommandPriority { get; private set; }
		
		/// <summary>
		/// The rank of the job with which this command is associated.
		/// </summary>
		public double JobRank { get; set; }

		/// <summary>
		/// Gets or sets the log file.
		/// </summary>
		/// <value>
		/// The log file.
		/// </value>
		public string LogFile { get; set; }

		/// <summary>
		/// Event handler for reporting progress updates.
		/// </summary>
		public EventHandler<LantavoExecutingCommandProgressEventArgs> ProgressEventHandler { get; private set; }

		/// <summary>
		/// Gets or sets the name of the original file.
		/// </summary>
		/// <value>
		/// The name of the original file.
		/// </value>
		public string OriginalFileName { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameter"/> class.
		/// </summary>
		/// <param name="commandType">Type of the command.</param>
		/// <param name="commandPriority"></param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		protected LantavoGffCommandParameter(LantavoGffCommandType commandType, LantavoGffCommandPriority commandPriority, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
		{
			// Priority and type are fixed at construction; only JobRank and LogFile can change
			// afterwards, and JobRank still affects ordering in ComparePriority.
			CommandPriority = commandPriority;
			CommandType = commandType;
			Tag = tag;
			ProgressEventHandler = progressEventHandler;
		}

		/// <summary>
		/// Obtains a lifetime service object to control the lifetime policy for this instance.
		/// </summary>
		/// <returns>
		/// An object of type <see cref="T:System.Runtime.Remoting.Lifetime.ILease"/> used to control the lifetime policy for this instance. This is the current lifetime service object for this instance if one exists; otherwise, a new lifetime service object initialized to the value of the <see cref="P:System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseManagerPollTime"/> property.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
		public override object InitializeLifetimeService()
		{
			// The base lease is adjusted by reflection, so a lease type without one of these
			// writable properties keeps its default for that value instead of throwing.
			object lifeTimeServiceObj = base.InitializeLifetimeService();
			PropertyInfo propertyInfo = lifeTimeServiceObj.GetType().GetProperty("InitialLeaseTime", BindingFlags.Public | BindingFlags.Instance);
			if (null != propertyInfo)
			{
				if (propertyInfo.CanWrite)
				{
					// Initial lease of five minutes before the remote parameter object may be
					// collected.
					propertyInfo.SetValue(lifeTimeServiceObj, TimeSpan.FromMinutes(5), null);
				}
			}

			propertyInfo = lifeTimeServiceObj.GetType().GetProperty("RenewOnCallTime", BindingFlags.Public | BindingFlags.Instance);
			if (null != propertyInfo)
			{
				if (propertyInfo.CanWrite)
				{
					// Each remote call renews the lease to at least five minutes, longer than the
					// two-minute default described above.
					propertyInfo.SetValue(lifeTimeServiceObj, TimeSpan.FromMinutes(5), null);
				}
			}

			propertyInfo = lifeTimeServiceObj.GetType().GetProperty("SponsorshipTimeout", BindingFlags.Public | BindingFlags.Instance);
			if (null != propertyInfo)
			{
				if (propertyInfo.CanWrite)
				{
					// Sponsors get two minutes to answer before the lease expires.
					propertyInfo.SetValue(lifeTimeServiceObj, TimeSpan.FromMinutes(2), null);
				}
			}

			// Returned even if none of the properties could be set; it then holds the base
			// defaults.
			return lifeTimeServiceObj;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Only type and priority are listed; subclasses override this to add their own fields.
			return String.Format(CultureInfo.InvariantCulture, "(CommandType={0}, CommandPriority={1})", CommandType, CommandPriority);
		}

		/// <summary>
		/// Builds a detached copy whose PrintTask holds just the copied object, so the engine never
		/// walks or changes the caller's task and sibling objects. printObject and its PrintTask
		/// must not be null.
		/// </summary>
		public static De.Lantavo.Common.Model.LantavoPrintObject ClonePrintObjectForGraphicsEngine(De.Lantavo.Common.Model.LantavoPrintObject printObject) {
			var ret = new De.Lantavo.Common.Model.LantavoPrintObject();
						
			ret.PrintTask = new De.Lantavo.Common.Model.LantavoPrintTask();
			// Only the monochrome override is taken from the original task; every other task
			// setting on the copy stays at its default.
			ret.PrintTask.OverrideMonochromePrinting = printObject.PrintTask.OverrideMonochromePrinting;
			// The copy points to its own new task and that task lists only the copy, giving a
			// one-element back-reference.
			ret.PrintTask.PrintObjects = new System.Collections.ObjectModel.Collection<De.Lantavo.Common.Model.LantavoPrintObject>() { ret };

			// Shallow copy: writable properties are copied by reference, so nested objects stay
			// shared with the original. PrintTask is skipped so the new back-reference is not
			// overwritten.
			foreach (PropertyInfo pi in printObject.GetType().GetProperties()) {
				if (pi.Name != "PrintTask") {
					if (pi.CanWrite) {
						ret.GetType().GetProperty(pi.Name).SetValue(ret, pi.GetValue(printObject, null), null);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Copies a task with every print object cloned, so the engine works on its own task graph.
		/// </summary>
		protected static LantavoPrintTask ClonePrintTaskForGraphicsEngine(LantavoPrintTask printTask) {
			var ret = new LantavoPrintTask();
			
			foreach (PropertyInfo pi in printTask.GetType().GetProperties()) {
				// PrintObjects is rebuilt below and PrintSet is left unset on the copy, so the
				// copy keeps no link to the original set.
				if ((pi.Name != "PrintObjects") && (pi.Name != "PrintSet")) {
					if (pi.CanWrite) {
						ret.GetType().GetProperty(pi.Name).SetValue(ret, pi.GetValue(printTask, null), null);
					}
				}
			}

			var printObjects = new Collection<LantavoPrintObject>();

			// Each cloned object still refers to its own one-object task from
			// ClonePrintObjectForGraphicsEngine, not to ret; only ret.PrintObjects lists them all.
			foreach (var printObject in printTask.PrintObjects) {
				LantavoPrintObject printObj = ClonePrintObjectForGraphicsEngine(printObject);
				printObjects.Add(printObj);
			}
			ret.PrintObjects = printObjects;
			return ret;
		}
	}
}
