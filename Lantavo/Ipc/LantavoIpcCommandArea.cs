using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Base of the Ipc commands that work on an area of one page of a file.
    /// </summary>
    [DataContract]
    public abstract class LantavoIpcCommandArea : LantavoIpcCommandBase
    {
        #region Data members

        /// <summary>
        /// Gets or sets the input file.
        /// </summary>
        [DataMember]
        public string InputFile { get; protected set; }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        [DataMember]
        public LantavoFileType FileType { get; protected set; }

        /// <summary>
        /// Gets or sets the image data format.
        /// </summary>
        [DataMember]
        public LantavoImageDataFormat ImageDataFormat { get; protected set; }

        /// <summary>
        /// Gets or sets the index of the page.
        /// </summary>
        [DataMember]
        public int PageIndex { get; protected set; }

        /// <summary>
        /// Gets or sets the area of the page, in millimeters.
        /// </summary>
        [DataMember]
        public LantavoMillimeterRectangle Rectangle { get; protected set; }

        /// <summary>
        /// Gets or sets the resolution.
        /// </summary>
        [DataMember]
        public LantavoResolution Resolution { get; protected set; }

        /// <summary>
        /// Gets or sets the size of the full image.
        /// </summary>
        [DataMember]
        public LantavoMillimeterSize FullImageSize { get; protected set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandArea"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="imageDataFormat">The image data format.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="resolution">The resolution.</param>
        /// <param name="info">The info.</param>
        /// <param name="fullImageSize">Size of the full image.</param>
        protected LantavoIpcCommandArea(string fileName, LantavoFileType fileType, LantavoImageDataFormat imageDataFormat, int pageIndex, LantavoMillimeterRectangle rectangle, LantavoResolution resolution, Guid info, LantavoMillimeterSize fullImageSize)
            : base(info)
        {
            InputFile = fileName;
            FileType = fileType;
            ImageDataFormat = imageDataFormat;
            PageIndex = pageIndex;
            Rectangle = rectangle ?? throw new ArgumentNullException(nameof(rectangle));
            Resolution = resolution ?? throw new ArgumentNullException(nameof(resolution));
            FullImageSize = fullImageSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandArea"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        protected LantavoIpcCommandArea(Guid info)
            : base(info)
        {
        }

        #endregion
    }
}
