using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc command that renders the tiles of a tiled preview of a page area.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandPreviewTile : LantavoIpcCommandArea
    {
        #region Data members

        /// <summary>
        /// Gets the width of the whole preview.
        /// </summary>
        [DataMember]
        public long PreviewWidth { get; private set; }

        /// <summary>
        /// Gets the height of the whole preview.
        /// </summary>
        [DataMember]
        public long PreviewHeight { get; private set; }

        /// <summary>
        /// Gets the tiles to render.
        /// </summary>
        [DataMember]
        public List<LantavoGffPreviewTile> Tiles { get; private set; }

        /// <summary>
        /// Gets the output resolution.
        /// </summary>
        [DataMember]
        public LantavoResolution OutputResolution { get; private set; }

        /// <summary>
        /// Gets the HPGL setting.
        /// </summary>
        [DataMember]
        public LantavoHpglSetting HpglSetting { get; private set; }

        /// <summary>
        /// Gets the PostScript setting.
        /// </summary>
        [DataMember]
        public LantavoPsSetting PsSetting { get; private set; }

        /// <summary>
        /// Gets the file format setting.
        /// </summary>
        [DataMember]
        public LantavoFileFormatSetting FileFormatSetting { get; private set; }

        /// <summary>
        /// Gets the stamp setting.
        /// </summary>
        [DataMember]
        public LantavoStampSetting StampSetting { get; private set; }

        /// <summary>
        /// Gets the extra offset of the stamp.
        /// </summary>
        [DataMember]
        public LantavoMillimeterSize StampExtraOffset { get; private set; }

        /// <summary>
        /// Gets the color mode.
        /// </summary>
        [DataMember]
        public LantavoColorMode ColorMode { get; private set; }

        /// <summary>
        /// Gets the color space.
        /// </summary>
        [DataMember]
        public LantavoColorManagementColorSpace ColorSpace { get; private set; }

        /// <summary>
        /// Gets the scan pass cache.
        /// </summary>
        [DataMember]
        public string ScanPassCache { get; private set; }

        /// <summary>
        /// Gets the ICC container.
        /// </summary>
        [DataMember]
        public LantavoIccContainer IccContainer { get; private set; }

        /// <summary>
        /// Gets the scan quality setting.
        /// </summary>
        [DataMember]
        public LantavoScanQualitySetting ScanQualitySetting { get; private set; }

        /// <summary>
        /// Gets the print quality setting.
        /// </summary>
        [DataMember]
        public LantavoPrintQualitySetting PrintQualitySetting { get; private set; }

        /// <summary>
        /// Gets the ratio of the output size to the current size.
        /// </summary>
        [DataMember]
        public double OutputSizeToCurrentSizeRatio { get; private set; }

        /// <summary>
        /// Gets the scaling.
        /// </summary>
        [DataMember]
        public double Scaling { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the color stamp is used.
        /// </summary>
        [DataMember]
        public bool UseColorStamp { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandPreviewTile"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandPreviewTile(LantavoGffCommandParameterPreviewTiles command, Guid info)
            : this(info)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            InputFile = command.InputFile;
            FileType = command.FileType;
            ImageDataFormat = command.ImageDataFormat;
            PageIndex = command.PageIndex;
            Rectangle = command.Rectangle;
            Resolution = command.Resolution;
            FullImageSize = command.FullImageSize;
            PreviewWidth = command.PreviewWidth;
            PreviewHeight = command.PreviewHeight;
            Tiles = new List<LantavoGffPreviewTile>(command.Tiles);
            OutputResolution = command.OutputResolution;
            HpglSetting = command.HpglSetting;
            PsSetting = command.PsSetting;
            FileFormatSetting = command.FileFormatSetting;
            StampSetting = command.StampSetting;
            StampExtraOffset = command.StampExtraOffset;
            ColorMode = command.ColorMode;
            ColorSpace = command.ColorSpace;
            ScanPassCache = command.ScanPassCache;
            IccContainer = command.IccContainer;
            ScanQualitySetting = command.ScanQualitySetting;
            PrintQualitySetting = command.PrintQualitySetting;
            OutputSizeToCurrentSizeRatio = command.OutputSizeToCurrentSizeRatio;
            Scaling = command.Scaling;
            UseColorStamp = command.UseColorStamp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandPreviewTile"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        [JsonConstructor]
        private LantavoIpcCommandPreviewTile(Guid info)
            : base(info)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", PreviewWidth={0}, PreviewHeight={1}, InputFile={2}, PageIndex={3}, Rectangle={4}, Tiles={5}", PreviewWidth, PreviewHeight, InputFile, PageIndex, Rectangle, Tiles?.Count);
        }

        #endregion
    }
}
