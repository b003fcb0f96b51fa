using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a preview graphics engine command.
	/// </summary>
	[Serializable]
	public abstract class LantavoGffCommandParameterExtended : LantavoGffCommandParameter
	{
		/// <summary>
		/// Gets the input file.
		/// </summary>
		public string InputFile { get; protected set; }

		/// <summary>
		/// Gets the type of the file.
		/// </summary>
		public LantavoFileType FileType { get; protected set; }

		/// <summary>
		/// Gets the image data format.
		/// </summary>
		public LantavoImageDataFormat ImageDataFormat { get; protected set; }

		/// <summary>
		/// Gets the index of the page.
		/// </summary>
		public int PageIndex { get; protected set; }

		/// <summary>
		/// Gets the input rectangle.
		/// </summary>
		public LantavoMillimeterRectangle Rectangle { get; protected set; }

		/// <summary>
		/// Gets the resolution.
		/// </summary>
		public LantavoResolution Resolution { get; protected set; }

		/// <summary>
		/// Gets the color mode like Accurate, Color.
		/// </summary>
		public LantavoColorMode ColorMode { get; protected set; }

		/// <summary>
		/// Gets the scan pass cache key or name.
		/// </summary>
		public string ScanPassCache { get; protected set; }

		/// <summary>
		/// Gets the type of the color space (CMS) represented in the PixelBuffer.
		/// </summary>
		/// <value>
		/// The color space of the pixel buffer.
		/// </value>
		public LantavoColorManagementColorSpace ColorSpace { get; protected set; }

		/// <summary>
		/// Gets the full size of the image.
		/// </summary>
		/// <value>
		/// The full size of the image.
		/// </value>
		public LantavoMillimeterSize FullImageSize { get; }

		/// <summary>
		/// Event handler for graphics data packages (tiles).
		/// </summary>
		public EventHandler<LantavoExecutingCommandGraphicsDataEventArgs> DataReceivedEventHandler { get; set; }

		/// <summary>
		/// Event handler when graphics engine is asking for query parameters.
		/// </summary>
		public EventHandler<LantavoExecutingCommandGraphicsDataInitEventArgs> DataInitEventHandler { get; set; }

		/// <summary>
		/// Gets or sets the scan quality setting.
		/// </summary>
		/// <value>
		/// The scan quality setting.
		/// </value>
		public LantavoScanQualitySetting ScanQualitySetting { get; set; }

		/// <summary>
		/// Gets or sets the print quality setting.
		/// </summary>
		/// <value>
		/// The print quality setting.
		/// </value>
		public LantavoPrintQualitySetting PrintQualitySetting { get; set; }
		
		/// <summary>
		/// Gets or sets the size to current size ratio.
		/// </summary>
		/// <value>
		/// The size to current size ratio.
		/// </value>
		public double OutputSizeToCurrentSizeRatio { get; set; }

		/// <summary>
		/// Gets or sets the scaling factor.
		/// </summary>
		/// <value>
		/// The scaling.
		/// </value>
		public double Scaling { get; set; }

		/// <summary>
		/// Gets the H-P-GL setting.
		/// </summary>
		public LantavoHpglSetting HpglSetting { get; protected set; }

		/// <summary>
		/// Gets the PostScript setting.
		/// </summary>
		public LantavoPsSetting PsSetting { get; protected set; }

		/// <summary>
		/// Gets the template file format setting (StampSetting).
		/// </summary>
		/// <value>
		/// The file format setting.
		/// </value>
		public LantavoFileFormatSetting FileFormatSetting { get; protected set; }

		/// <summary>
		/// Gets the stamp setting.
		/// </summary>
		/// <value>
		/// The stamp setting.
		/// </value>
		public LantavoStampSetting StampSetting { get; protected set; }

		/// <summary>
		/// Gets the stamp extra offset.
		/// </summary>
		/// <value>
		/// The stamp extra offset.
		/// </value>
		public LantavoMillimeterSize StampExtraOffset { get; protected set; }

		/// <summary>
		/// Gets the ICC container.
		/// </summary>
		/// <value>
		/// The ICC container.
		/// </value>
		public LantavoIccContainer IccContainer { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterExtended"/> class.
		/// </summary>
		/// <param name="commandType">Type of the command.</param>
		/// <param name="commandPriority"></param>
		/// <param name="inputFile">Full name of the file to be processed.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="colorSpace">The color space.</param>
		/// <param name="imageDataFormat">The image data format.</param>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="rectangle">Size and position of the output area.</param>
		/// <param name="resolution">The resolution of the single plane.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		/// <param name="fullImageSize">Size of the full image.</param>
		protected LantavoGffCommandParameterExtended(LantavoGffCommandType commandType, LantavoGffCommandPriority commandPriority, string inputFile, LantavoFileType fileType, LantavoColorManagementColorSpace colorSpace, LantavoImageDataFormat imageDataFormat, int pageIndex, LantavoMillimeterRectangle rectangle, LantavoResolution resolution, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, LantavoMillimeterSize fullImageSize)
			: base(commandType, commandPriority, tag, progressEventHandler)
		{
			// InputFile, FileType, ImageDataFormat and PageIndex are stored before the null
			// checks, but the exception aborts construction, so no half-built object escapes.
			InputFile = inputFile;
			FileType = fileType;
			ImageDataFormat = imageDataFormat;
			PageIndex = pageIndex;
			// Rectangle and Resolution are required here; the other constructor leaves both unset
			// for the subclass to fill.
			if (rectangle == null)
			{
				throw new ArgumentNullException("rectangle");
			}
			Rectangle = rectangle;
			if (resolution == null)
			{
				throw new ArgumentNullException("resolution");
			}
			Resolution = resolution;
			// Color is the default mode; subclasses such as the tiled preview overwrite it.
			ColorMode = LantavoColorMode.Color;
			ColorSpace = colorSpace;
			// An empty string, not null, marks that no scan pass cache is used unless a subclass
			// sets one.
			ScanPassCache = String.Empty;
			// FullImageSize is get-only, so it can only be assigned in these constructors.
			FullImageSize = fullImageSize;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterExtended" /> class.
		/// </summary>
		/// <param name="commandType">Type of the command.</param>
		/// <param name="commandPriority"></param>
		/// <param name="colorSpace">The color space.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		/// <param name="printObject">Print object data reference.</param>
		protected LantavoGffCommandParameterExtended(LantavoGffCommandType commandType, LantavoGffCommandPriority commandPriority, LantavoColorManagementColorSpace colorSpace, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, LantavoPrintObject printObject)
			: base(commandType, commandPriority, tag, progressEventHandler)
		{
			// The print object is needed here only for its page size; input file, rectangle,
			// resolution and the rest are left for the derived constructor to set from it.
			if (printObject == null)
			{
				throw new ArgumentNullException("printObject");
			}

			ColorMode = LantavoColorMode.Color;
			ColorSpace = colorSpace;
			ScanPassCache = String.Empty;
			// Throws if PageDetail is null; the full size is taken from the page, not from any
			// area rectangle.
			FullImageSize = printObject.PageDetail.Size;
		}
	}
}
