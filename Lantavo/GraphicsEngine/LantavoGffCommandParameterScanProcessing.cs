using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a scan processing graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterScanProcessing : LantavoGffCommandParameter
	{
		/// <summary>
		/// Gets the input file name.
		/// </summary>
		/// <value>
		/// The input file name.
		/// </value>
		public string InputFileName { get; protected set; }

		/// <summary>
		/// Gets the output file name.
		/// </summary>
		/// <value>
		/// The output file name.
		/// </value>
		public string OutputFileName { get; protected set; }

		/// <summary>
		/// Gets the scaling factor.
		/// </summary>
		/// <value>
		/// The scaling factor.
		/// </value>
		public double ScalingFactor { get; }

		/// <summary>
		/// Gets a value indicating whether do deskew.
		/// </summary>
		/// <value>
		///   <c>true</c> if do deskew; otherwise, <c>false</c>.
		/// </value>
		public bool DoDeskew { get; }

		/// <summary>
		/// Gets the top label.
		/// </summary>
		/// <value>
		/// The top label.
		/// </value>
		public string TopLabel { get; }

		/// <summary>
		/// Gets a value indicating whether do horizontal mirroring.
		/// </summary>
		/// <value>
		///   <c>true</c> if do horizontal mirroring; otherwise, <c>false</c>.
		/// </value>
		public bool DoHorizontalMirroring { get; }

		/// <summary>
		/// Gets a value indicating whether do invert.
		/// </summary>
		/// <value>
		///   <c>true</c> if do invert; otherwise, <c>false</c>.
		/// </value>
		public bool DoInvert { get; }

		/// <summary>
		/// Gets the margins.
		/// </summary>
		/// <value>
		/// The margins.
		/// </value>
		public LantavoMillimeterBorder Margins { get; }

		/// <summary>
		/// Gets the resolution.
		/// </summary>
		/// <value>
		/// The resolution.
		/// </value>
		public LantavoResolution Resolution { get; }

		/// <summary>
		/// Gets the pixel size.
		/// </summary>
		/// <value>
		/// The size of the pixel.
		/// </value>
		public LantavoPixelSize PixelSize { get; }

		/// <summary>
		/// Gets the area of interest.
		/// </summary>
		/// <value>
		/// The area of interest.
		/// </value>
		public LantavoRelativeRectangle AreaOfInterest { get; }

		/// <summary>
		/// Gets a value indicating whether the image is part of a print preview.
		/// </summary>
		public bool IsPreview { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterScanProcessing"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="inputFileName">Name of the input file.</param>
		/// <param name="outputFileName">Name of the output file.</param>
		/// <param name="scalingFactor">The scaling factor.</param>
		/// <param name="doDeskew">if set to <c>true</c> [do deskew].</param>
		/// <param name="topLabel">The top label.</param>
		/// <param name="doHorizontalMirroring">if set to <c>true</c> [do horizontal mirroring].</param>
		/// <param name="doInvert">if set to <c>true</c> [do invert].</param>
		/// <param name="margins">The margins.</param>
		/// <param name="resolution">The resolution.</param>
		/// <param name="pixelSize">The size of the pixel.</param>
		/// <param name="areaOfInterest">The area of interest.</param>
		/// <param name="isPreview">if set to <c>true</c> [the image is part of a print preview].</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		public LantavoGffCommandParameterScanProcessing(LantavoGffCommandPriority commandPriority, string inputFileName, string outputFileName, double scalingFactor, bool doDeskew, string topLabel, bool doHorizontalMirroring, bool doInvert, LantavoMillimeterBorder margins, LantavoResolution resolution, LantavoPixelSize pixelSize, LantavoRelativeRectangle areaOfInterest, bool isPreview, object tag, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
			: base(LantavoGffCommandType.ScanProcessing, commandPriority, tag, progressEventHandler)
		{
			// Both file names are required; every other reference argument may be null.
			InputFileName = inputFileName ?? throw new ArgumentNullException("inputFileName");
			OutputFileName = outputFileName ?? throw new ArgumentNullException("outputFileName");
			ScalingFactor = scalingFactor;
			DoDeskew = doDeskew;
			TopLabel = topLabel;
			DoHorizontalMirroring = doHorizontalMirroring;
			DoInvert = doInvert;
			// clone contents
			Margins = (margins != null ? margins.DeepClone() : null);
			Resolution = (resolution != null ? resolution.DeepClone() : null);
			PixelSize = (pixelSize != null ? pixelSize.DeepClone() : null);
			AreaOfInterest = (areaOfInterest != null ? areaOfInterest.DeepClone() : null);
			IsPreview = isPreview;
		}
	}
}
