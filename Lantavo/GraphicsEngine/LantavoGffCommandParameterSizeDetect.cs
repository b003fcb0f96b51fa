using System;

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
	/// Contains all data to run a size detect graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterSizeDetect : LantavoGffCommandParameter
	{
		/// <summary>
		/// Gets the file name.
		/// </summary>
		public string InputFile { get; private set; }

		/// <summary>
		/// Gets the password to open password protected decsription files.
		/// </summary>
		public string Password { get; private set; }

		/// <summary>
		/// Gets a value indicating whether to do an extended size detect. extended is required for HP-GL, allows to visit each page
		/// </summary>
		public bool Extended { get; private set; }

		/// <summary>
		/// Event handler reporting that a file was found and is about to be detected
		/// </summary>
		public EventHandler<LantavoFileDetailDetectEventArgs> SizeDetectInitEventHandler { get; private set; }

		/// <summary>
		/// Event handler reporting detected values.
		/// </summary>
		public EventHandler<LantavoFileDetailDetectEventArgs> SizeDetectFinishedEventHandler { get; private set; }

		/// <summary>
		/// Event handler reporting detected values per page
		/// </summary>
		public EventHandler<LantavoPageDetailDetectEventArgs> SizeDetectPageFinishedEventHandler { get; private set; }

		/// <summary>
		/// Gets a value indicating whether [detect color].
		/// </summary>
		/// <value><c>true</c> if [detect color]; otherwise, <c>false</c>.</value>
		public bool DetectColor { get; private set; }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterSizeDetect" /> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="inputFile">Full name of the input file.</param>
		/// <param name="extended">if set to <c>true</c> [extended detect, required for hpgl, vicar with all slices].</param>
		/// <param name="detectColor">Should the size detect also try to find the color space</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="sizeDetectInitEventHandler">Event handler reporting that a file was found and is about to be detected.</param>
		/// <param name="sizeDetectFinishedEventHandler">Event handler reporting detected values.</param>
		/// <param name="sizeDetectPageFinishedEventHandler">Event handler reporting detected values per page.</param>
		public LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority commandPriority, string inputFile, bool extended, bool detectColor, object tag, EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectInitEventHandler, EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectFinishedEventHandler, EventHandler<LantavoPageDetailDetectEventArgs> sizeDetectPageFinishedEventHandler)
			: base(LantavoGffCommandType.FileSizeDetection, commandPriority, tag, null)
		{
			// InputFile is not checked for null.
			InputFile = inputFile;
			// No constructor sets a password; it is always empty unless changed inside this class.
			Password = String.Empty;
			Extended = extended;
			SizeDetectInitEventHandler = sizeDetectInitEventHandler;
			SizeDetectFinishedEventHandler = sizeDetectFinishedEventHandler;
			SizeDetectPageFinishedEventHandler = sizeDetectPageFinishedEventHandler;
			DetectColor = detectColor;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Unlike the base ToString, this lists the input file, password and Extended flag, and
			// omits type and priority.
			return "InputFile=" + InputFile + ", Password=" + Password + ", Extended=" + Extended;
		}
	}
}
