using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Ipc base classes for commands rendering a preview or an histogram.
	/// </summary>
	[DataContract]
	public abstract class IpcCommandArea : IpcCommandBase
	{
		#region Public Properties

		/// <summary>
		/// Sets the input file name.
		/// </summary>
		[DataMember]
		public string InputFile { get; protected set; }

		/// <summary>
		/// Sets the type of input file.
		/// </summary>
		[DataMember]
		public FileType FileType { get; protected set; }

		/// <summary>
		/// Sets the data format of an image file.
		/// </summary>
		[DataMember]
		public ImageDataFormat ImageDataFormat { get; protected set; }

		/// <summary>
		/// Sets the page number to process.
		/// </summary>
		[DataMember]
		public int PageIndex { get; protected set; }

		/// <summary>
		/// Sets the rectangle on the given page.
		/// </summary>
		[DataMember]
		public MillimeterRectangle Rectangle { get; protected set; }

		/// <summary>
		/// Sets the resolution to process.
		/// </summary>
		[DataMember]
		public Resolution Resolution { get; protected set; }

		/// <summary>
		/// Sets the size of the job in mm.
		/// </summary>
		[DataMember]
		public MillimeterSize OriginalSize { get; protected set; }

		#endregion

		/// <summary>
		/// Defines a new instance of class <see cref="IpcCommandArea"/>.
		/// </summary>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		protected IpcCommandArea(Guid identifier) : base(identifier)
		{
		}

		#region Constructors

		/// <summary>
		/// Defines a new instance of class <see cref="IpcCommandArea"/>.
		/// </summary>
		/// <param name="fileName">Input file name.</param>
		/// <param name="fileType">Input file type.</param>
		/// <param name="imageDataFormat">The data format of an image file.</param>
		/// <param name="pageIndex">The page number to process.</param>
		/// <param name="rectangle">The rectangle on the given page.</param>
		/// <param name="resolution">The resolution to process.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="originalSize">The <see cref="MillimeterSize" /> of the <see cref="InputFile" />.</param>
		protected IpcCommandArea(
			string fileName, FileType fileType, ImageDataFormat imageDataFormat, int pageIndex,
			MillimeterRectangle rectangle, Resolution resolution, Guid identifier, MillimeterSize originalSize) : base(identifier)
		{
			// File name, type, format and page index are stored unchecked; a negative page index
			// is not rejected here.
			InputFile = fileName;
			FileType = fileType;
			ImageDataFormat = imageDataFormat;
			PageIndex = pageIndex;
			// Rectangle, resolution and original size are required; each null check throws in this
			// order, before the object is complete.
			Rectangle = rectangle ?? throw new ArgumentNullException(nameof(rectangle));
			Resolution = resolution ?? throw new ArgumentNullException(nameof(resolution));
			OriginalSize = originalSize ?? throw new ArgumentNullException(nameof(originalSize));
		}

		#endregion

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Derived types that call base.ToString() and then add the same fields will print them
			// twice.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture,
				", InputFile={0}, FileType={1}, PageIndex={2}, Rectangle={3}, Resolution={4}, ImageDataFormat={5}",
				InputFile, FileType, PageIndex, Rectangle, Resolution, ImageDataFormat);
		}
	}
}
