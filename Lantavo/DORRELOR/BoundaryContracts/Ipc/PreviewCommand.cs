using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The preview command.
	/// </summary>
	[DataContract]
	public class PreviewCommand : IpcCommandArea
	{
		/// <summary>
		/// Sets the preview width.
		/// </summary>
		[DataMember]
		public long PreviewWidth { get; private set; }

		/// <summary>
		/// Sets the preview height.
		/// </summary>
		[DataMember]
		public long PreviewHeight { get; private set; }

		/// <summary>
		/// Sets the output file path and name.
		/// </summary>
		[DataMember]
		public string OutputFile { get; private set; }

		/// <summary>
		/// Gets or sets the width in a RGB preview data
		/// </summary>
		[DataMember]
		public uint DataWidth { get; private set; }

		/// <summary>
		/// Creates a new instance of class <see cref="PreviewCommand"/>.
		/// </summary>
		/// <param name="fileName">Input file name.</param>
		/// <param name="fileType">Input file type.</param>
		/// <param name="imageDataFormat">The data format of an image file.</param>
		/// <param name="pageIndex">The page number to process.</param>
		/// <param name="rectangle">The rectangle on the given page.</param>
		/// <param name="previewWidth">The preview width.</param>
		/// <param name="previewHeight">The preview height.</param>
		/// <param name="resolution">The resolution to process.</param>
		/// <param name="outputFileName">Output file name.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="originalSize">The <see cref="MillimeterSize" /> of the <see cref="InputFile" />.</param>
		/// <param name="dataWidth">Data width of RGB data returned with GFF commands.<seealso cref="ImageGraphicEngineExtensions.GetGraphicsData"/>, <seealso cref="ImageGraphicEngine.GetPreviewDataPath"/></param>
		public PreviewCommand(
			string fileName, FileType fileType, ImageDataFormat imageDataFormat, int pageIndex,
			MillimeterRectangle rectangle, long previewWidth, long previewHeight, string outputFileName,
			GraphicEngines.Resolution resolution, Guid identifier, MillimeterSize originalSize, uint dataWidth = 0)
			: base(
				fileName, fileType, imageDataFormat, pageIndex, rectangle, resolution, identifier, originalSize)
		{
			// Preview width and height are stored without range checks, so zero or negative sizes
			// pass through.
			PreviewWidth = previewWidth;
			PreviewHeight = previewHeight;
			OutputFile = outputFileName;
			// A DataWidth of 0, the default, is what a caller gets when it does not supply a data
			// width.
			DataWidth = dataWidth;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Base text already appends the file, page, rectangle, resolution and format fields,
			// so these appear twice in the log.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture,
				", PreviewWidth={0}, PreviewHeight={1}, OutputFile={2}, InputFile={3}, FileType={4}, PageIndex={5}, Rectangle={6}, Resolution={7}, DataWidth={8}, ImageDataFormat={9}",
				PreviewWidth, PreviewHeight, OutputFile, InputFile, FileType, PageIndex, Rectangle, Resolution, DataWidth, ImageDataFormat);
		}
	}
}
