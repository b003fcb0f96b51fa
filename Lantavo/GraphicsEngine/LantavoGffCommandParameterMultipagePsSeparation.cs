using System;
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
	/// Contains all data to run a multipage PostScript separation graphics engine command.
	/// </summary>
	[Serializable()]
	public class LantavoGffCommandParameterMultipagePsSeparation : LantavoGffCommandParameter
	{
		/// <summary>
		/// Contains the cloned copy of PrintObject
		/// </summary>
		public LantavoPrintObject PrintObject { get; private set; }
		
		/// <summary>
		/// ICC profile info
		/// </summary>
		public LantavoIccContainer IccSetting { get; private set; }

		/// <summary>
		/// Event handler for separated page notifications.
		/// only for internal use (do not use this property in communication with other components)
		/// </summary>
		public EventHandler<LantavoMultipagePsEventArgs> PageSeparatedEventHandler { get; private set; }

		/// <summary>
		/// Gets the template file format setting (TemplateSetting).
		/// </summary> 
		/// <value>The file format setting.</value>
		public LantavoFileFormatSetting FileFormatSetting
		{ get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterMultipagePsSeparation"/> class without progress event handler.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="printObject">the wanted PrintObject</param>
		/// <param name="iccSetting">Profile Info</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="fileFormatSetting">The template file formatsettings (Templatesetting),</param>
		public LantavoGffCommandParameterMultipagePsSeparation(LantavoGffCommandPriority commandPriority, LantavoPrintObject printObject, LantavoIccContainer iccSetting, object tag, LantavoFileFormatSetting fileFormatSetting)
			: base(LantavoGffCommandType.MultipagePsSeparation, commandPriority, tag, null)
		{
			// Throws when printObject is null, because the clone helper dereferences it; no
			// explicit check is made. No progress handler is passed.
			PrintObject = ClonePrintObjectForGraphicsEngine(printObject);
			IccSetting = iccSetting;
			FileFormatSetting = fileFormatSetting;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterMultipagePsSeparation"/> class with page event handler.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="printObject">the wanted PrintObject</param>
		/// <param name="iccSetting">for display</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="fileFormatSetting"></param>
		/// <param name="pageSeparatedEventHandler">Event handler for separated page notifications.</param>
		public LantavoGffCommandParameterMultipagePsSeparation(LantavoGffCommandPriority commandPriority, LantavoPrintObject printObject, LantavoIccContainer iccSetting, object tag, LantavoFileFormatSetting fileFormatSetting, EventHandler<LantavoMultipagePsEventArgs> pageSeparatedEventHandler)
			: base(LantavoGffCommandType.MultipagePsSeparation, commandPriority, tag, null)
		{
			// Only the page separation handler is stored; progress is passed as null, so this
			// overload reports pages but no progress.
			PrintObject = ClonePrintObjectForGraphicsEngine(printObject);
			IccSetting = iccSetting;
			FileFormatSetting = fileFormatSetting;
			PageSeparatedEventHandler = pageSeparatedEventHandler;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterMultipagePsSeparation"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="printObject">the wanted PrintObject</param>
		/// <param name="iccSetting">for display</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="fileFormatSetting">the format settings</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		public LantavoGffCommandParameterMultipagePsSeparation(LantavoGffCommandPriority commandPriority, LantavoPrintObject printObject, LantavoIccContainer iccSetting, object tag, LantavoFileFormatSetting fileFormatSetting, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
			: base(LantavoGffCommandType.MultipagePsSeparation, commandPriority, tag, progressEventHandler)
		{
			// Progress is reported through the base handler; PageSeparatedEventHandler stays null
			// in this overload.
			PrintObject = ClonePrintObjectForGraphicsEngine(printObject);
			IccSetting = iccSetting;
			FileFormatSetting = fileFormatSetting;
		}
	}
}
