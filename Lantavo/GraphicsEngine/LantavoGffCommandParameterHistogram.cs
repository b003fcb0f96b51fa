using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a histogram graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterHistogram : LantavoGffCommandParameterExtended
	{
		/// <summary>
		/// Ten millimeters removed from every side of the rectangle when AddBorderForRectangle is
		/// called.
		/// </summary>
		private const Double _borderForFullSizesHistograms = 10; //the full size histogram is caclulated on "the hair of the paper or wafer", avoid to take marks into account
		/// <summary>
		/// Replaces Rectangle with a copy before shrinking it, so the print object's AreaRectangle,
		/// which the first constructor stores by reference, is not changed. Each call shrinks
		/// again: two calls remove 20 mm per side.
		/// </summary>
		public void AddBorderForRectangle() {
			Rectangle = new LantavoMillimeterRectangle(Rectangle);
			Rectangle.SubtractBorder(new LantavoMillimeterBorder(_borderForFullSizesHistograms));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterHistogram"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="printObject">The print object being used for generation.</param>
		/// <param name="resolution">The resolution for ouput.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		public LantavoGffCommandParameterHistogram(LantavoGffCommandPriority commandPriority, LantavoPrintObject printObject, LantavoResolution resolution, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
			: base(LantavoGffCommandType.HistogramGeneration, commandPriority, LantavoColorManagementColorSpace.SearchFileColorSpace, tag, progressEventHandler, printObject)
		{
			// Never reached for a null printObject, since the base constructor already throws on
			// it; kept as a guard.
			if (printObject == null)
			{
				throw new ArgumentNullException("printObject");
			}

			InputFile = printObject.CoreDetail.LocalFileName;
			FileType = printObject.FileType;
			ImageDataFormat = printObject.ImageDataFormat;
			PageIndex = printObject.PageDetail.PageIndex;
			// Stored by reference from the print object, unlike the base constructor, which
			// rejects a null rectangle; this one accepts whatever AreaRectangle holds.
			Rectangle = printObject.AreaRectangle;
			// Resolution is still required even though the base constructor for this path does not
			// check it.
			Resolution = resolution ?? throw new ArgumentNullException("resolution");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterHistogram" /> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="inputFile">Full name of the input file.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="imageDataFormat">The image data format.</param>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="rectangle">Size and position of the output area.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="resolution">The resolution of the single plane.</param>
		/// <param name="colorSpace">The color space represented in the PixelBuffer.</param>
		/// <param name="iccContainer">Container with ICC profiles / display data</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		/// <param name="fullImageSize">Size of the full image.</param>
		public LantavoGffCommandParameterHistogram(LantavoGffCommandPriority commandPriority,string inputFile, LantavoFileType fileType, LantavoImageDataFormat imageDataFormat, int pageIndex, LantavoMillimeterRectangle rectangle, object tag, LantavoResolution resolution, LantavoColorManagementColorSpace colorSpace, LantavoIccContainer iccContainer, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, LantavoMillimeterSize fullImageSize)
			: base(LantavoGffCommandType.HistogramGeneration, commandPriority, inputFile, fileType, LantavoColorManagementColorSpace.SearchFileColorSpace, imageDataFormat, pageIndex, rectangle, resolution, tag, progressEventHandler, fullImageSize)
		{
			// The base is given SearchFileColorSpace, then this overwrites it with the caller's
			// color space.
			ColorSpace = colorSpace;
			IccContainer = iccContainer;
		}
	}
}
