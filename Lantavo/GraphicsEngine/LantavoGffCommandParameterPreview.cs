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
	/// Contains all data to run a preview graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterPreview : LantavoGffCommandParameterExtended
	{
		/// <summary>
		/// Gets or sets the width of the graphics data.
		/// </summary>
		/// <value>
		/// The width of the graphics data.
		/// </value>
		public uint GraphicsDataWidth { get; set; }

		/// <summary>
		/// Gets the width of the preview.
		/// </summary>
		/// <value>
		/// The width of the preview.
		/// </value>
		public long PreviewWidth { get; private set; }

		/// <summary>
		/// Gets the height of the preview.
		/// </summary>
		/// <value>
		/// The height of the preview.
		/// </value>
		public long PreviewHeight { get; private set; }

		/// <summary>
		/// The output file.
		/// </summary>
		public string OutputFile { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterPreview"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="inputFile">Full name of the input file.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="imageDataFormat">The image data format.</param>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="rectangle">Size and position of the output area.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="previewWidth">Width of the preview.</param>
		/// <param name="previewHeight">Height of the preview.</param>
		/// <param name="outputFile">The output file.</param>
		/// <param name="resolution">The resolution of the single plane.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		/// <param name="fullImageSize">Size of the full image.</param>
		public LantavoGffCommandParameterPreview(LantavoGffCommandPriority commandPriority, string inputFile, LantavoFileType fileType, LantavoImageDataFormat imageDataFormat, 
				int pageIndex, LantavoMillimeterRectangle rectangle, object tag, long previewWidth, long previewHeight,
				string outputFile, LantavoResolution resolution, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, LantavoMillimeterSize fullImageSize)
			: base(LantavoGffCommandType.PreviewGeneration, commandPriority, inputFile, fileType, LantavoColorManagementColorSpace.SearchFileColorSpace, imageDataFormat, pageIndex, rectangle, resolution, tag, progressEventHandler, fullImageSize)
		{
			// Sizes and output file are stored without validation; a zero or negative size is
			// passed on as given.
			PreviewWidth = previewWidth;
			PreviewHeight = previewHeight;
			OutputFile = outputFile;
		}
	}
}
