using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The histogram command to call histogram building to the GFF.
	/// </summary>
	[DataContract]
	public class HistogramCommand : IpcCommandArea
	{
		/// <summary>
		/// Set the <see cref="ColorManagementColorSpace"/>
		/// </summary>
		[DataMember]
		public ColorManagementColorSpace ColorSpace { get; private set; }

		/// <summary>
		/// Sets the <see cref="IccContainer"/>
		/// </summary>
		[DataMember]
		public IccContainer IccContainer { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="HistogramCommand"/>.
		/// </summary>
		/// <param name="fileName">Input file name.</param>
		/// <param name="fileType">Input file type.</param>
		/// <param name="imageDataFormat">The data format of an image file.</param>
		/// <param name="pageIndex">The page number to process.</param>
		/// <param name="rectangle">The rectangle on the given page.</param>
		/// <param name="resolution">The resolution to process.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="originalSize">The <see cref="MillimeterSize" /> of the <see cref="InputFile" />.</param>
		/// <param name="colorSpace">The color space.</param>
		/// <param name="iccContainer">The <see cref="IccContainer"/>.</param>
		public HistogramCommand(
			string fileName, FileType fileType, ImageDataFormat imageDataFormat, int pageIndex,
			MillimeterRectangle rectangle, Resolution resolution, Guid identifier, ColorManagementColorSpace colorSpace, IccContainer iccContainer, MillimeterSize originalSize)
			: base(
				fileName, fileType, imageDataFormat, pageIndex, rectangle, resolution, identifier, originalSize)
		{
			// Colour space and ICC container are not checked for null, unlike the rectangle,
			// resolution and size that the base constructor requires.
			ColorSpace = colorSpace;
			IccContainer = iccContainer;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// The base override already appends the same file, page, rectangle, resolution and
			// format fields, so they appear twice; colour space and ICC are not printed.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture,
				", InputFile={0}, FileType={1}, PageIndex={2}, Rectangle={3}, Resolution={4}, ImageDataFormat={5}",
				InputFile, FileType, PageIndex, Rectangle, Resolution, ImageDataFormat);
		}
	}
}
