using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
    /// <summary>
    /// Carries a page region plus a list of prepared tiles. The file, page and rectangle data are
    /// held by IpcCommandArea.
    /// </summary>
    [DataContract]
    public class TilePreviewCommand : IpcCommandArea
    {
        [DataMember]
        public long PreviewWidth { get; private set; }

        [DataMember]
        public long PreviewHeight { get; private set; }

        /// <summary>
        /// Deserialization bypasses the constructor. If the payload lacks this member, Tiles stays
        /// null rather than empty.
        /// </summary>
        [DataMember]
        public List<GffPreviewTile> Tiles { get; private set; }

        [DataMember]
        public Resolution OutputResolution { get; private set; }

        [DataMember]
        public HpglSettings HpglSettings { get; private set; }

        [DataMember]
        public PsSettings PsSettings { get; private set; }

        [DataMember]
        public FileFormatSettings FileFormatSettings { get; private set; }

        [DataMember]
        public StampSettings StampSettings { get; private set; }

        /// <summary>
        /// Protected setters here and on Scaling and Aoi let derived commands adjust them. The
        /// other members are fixed after construction.
        /// </summary>
        [DataMember]
        public ScanQualitySettings ScanQualitySettings { get; protected set; }

        [DataMember]
        public PrintQualitySettings PrintQualitySettings { get; protected set; }

        [DataMember]
        public double Scaling { get; protected set; }

        [DataMember]
        public ColorMode ColorMode { get; private set; }

        [DataMember]
        public ColorManagementColorSpace ColorSpace { get; private set; }

        [DataMember]
        public IccContainer IccContainer { get; private set; }

        /// <summary>
        /// Aoi is separate from the base rectangle. The constructor takes both, and they may
        /// differ.
        /// </summary>
        [DataMember]
        public MillimeterRectangle Aoi { get; protected set; }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="fileName">Original file name</param>
        /// <param name="fileType">File type</param>
        /// <param name="imageDataFormat">Data format for raster data files, bogus value for other file formats</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="rectangle">Rectangle of data to copy</param>
        /// <param name="previewWidth">Pixel width of original file</param>
        /// <param name="previewHeight">Pixel height of original file</param>
        /// <param name="tiles">Tile descriptions</param>
        /// <param name="resolution">Original resolution</param>
        /// <param name="identifier">Unique identification</param>
        /// <param name="outputResolution">Output resolution</param>
        /// <param name="hpglSettings">HPGL settings</param>
        /// <param name="psSettings">PS settings</param>
        /// <param name="fileFormatSettings">File format settings</param>
        /// <param name="stampSettings">Stamping settings</param>
        /// <param name="colorMode">The print color mode.</param>
        /// <param name="colorSpace">Color Space</param>
        /// <param name="iccContainer">ICC Container</param>
        /// <param name="scanQualitySettings">Scan quality settings</param>
        /// <param name="printQualitySettings">Print quality Settings</param>
        /// <param name="scaling">Scaling factor</param>
        /// <param name="aoi">Area of interest, specifying the area that the model uses to cut your image</param>
        public TilePreviewCommand(
            string fileName,
            FileType fileType,
            ImageDataFormat imageDataFormat,
            int pageIndex,
            MillimeterRectangle rectangle,
            MillimeterRectangle aoi,
            long previewWidth,
            long previewHeight,
            IList<GffPreviewTile> tiles,
            Resolution resolution,
            Guid identifier,
            Resolution outputResolution,
            HpglSettings hpglSettings,
            PsSettings psSettings,
            FileFormatSettings fileFormatSettings,
            StampSettings stampSettings,
            ColorMode colorMode,
            ColorManagementColorSpace colorSpace,
            IccContainer iccContainer,
            ScanQualitySettings scanQualitySettings,
            PrintQualitySettings printQualitySettings,
            double scaling,
            MillimeterSize originalSize)
            : base(fileName, fileType, imageDataFormat, pageIndex, rectangle, resolution, identifier, originalSize)
        {
            // originalSize goes only to the base constructor. No property of this class keeps it.
            PreviewWidth = previewWidth;
            PreviewHeight = previewHeight;
            Aoi = aoi;
            // The tiles are copied into a new list, so later edits to the caller's list do not
            // show here. A null tiles argument throws ArgumentNullException from the List
            // constructor.
            Tiles = new List<GffPreviewTile>(tiles);
            OutputResolution = outputResolution;
            HpglSettings = hpglSettings;
            PsSettings = psSettings;
            FileFormatSettings = fileFormatSettings;
            StampSettings = stampSettings;
            ColorMode = colorMode;
            ColorSpace = colorSpace;
            ScanQualitySettings = scanQualitySettings;
            PrintQualitySettings = printQualitySettings;
            Scaling = scaling;
            IccContainer = iccContainer;
        }

        /// <summary>
        /// Tiles?.Count prints an empty value when Tiles is null, which can happen after
        /// deserialization. InvariantCulture keeps numbers the same across machines.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(
                CultureInfo.InvariantCulture,
                ", PreviewWidth={0}, PreviewHeight={1}, InputFile={2}, FileType={3}, PageIndex={4}, Rectangle={5}, Resolution={6}, Tiles={7}, ImageDataFormat={8}",
                PreviewWidth, PreviewHeight, InputFile, FileType, PageIndex, Rectangle, Resolution, Tiles?.Count, ImageDataFormat);
        }
    }
}
