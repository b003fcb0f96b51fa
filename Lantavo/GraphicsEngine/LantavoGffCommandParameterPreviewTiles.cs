using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Contains all data to run a tiled preview graphics engine command.
	/// </summary>
	[Serializable]
	public class LantavoGffCommandParameterPreviewTiles : LantavoGffCommandParameterExtended
	{
		/// <summary>
		/// Own list copied from the caller's sequence, so later changes to that sequence do not
		/// alter the command.
		/// </summary>
		private readonly List<LantavoGffPreviewTile> _tiles;

		/// <summary>
		/// Gets the width of the preview.
		/// </summary>
		/// <value>
		/// The width of the preview.
		/// </value>
		public long PreviewWidth { get; }

		/// <summary>
		/// Gets the height of the preview.
		/// </summary>
		/// <value>
		/// The height of the preview.
		/// </value>
		public long PreviewHeight { get; }

		/// <summary>
		/// Gets the requested raster graphic tiles.
		/// </summary>
		/// <value>
		/// The tiles.
		/// </value>
		public ReadOnlyCollection<LantavoGffPreviewTile> Tiles { get { return new ReadOnlyCollection<LantavoGffPreviewTile>(_tiles); } }
		
		/// <summary>
		/// Gets the resolution of the output file.
		/// </summary>
		public LantavoResolution OutputResolution { get; }

		/// <summary>
		/// Gets a value indicating whether to use a color stamp.
		/// </summary>
		/// <value><c>true</c> if use color stamp; otherwise, <c>false</c>.</value>
		public bool UseColorStamp { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoGffCommandParameterPreviewTiles"/> class.
		/// </summary>
		/// <param name="commandPriority"></param>
		/// <param name="inputFile">Full name of the input file.</param>
		/// <param name="fileType">Type of the file.</param>
		/// <param name="colorSpace">The color space.</param>
		/// <param name="imageDataFormat">The image data format.</param>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="rectangle">Size and position of the output area.</param>
		/// <param name="tag">Some additional data, that will be sent back, when the execution of the job is done.</param>
		/// <param name="previewWidth">Width of the preview.</param>
		/// <param name="previewHeight">Height of the preview.</param>
		/// <param name="tiles">The tiles of graphics data.</param>
		/// <param name="resolution">The resolution of the single plane.</param>
		/// <param name="progressEventHandler">Event handler for progress notifications.</param>
		/// <param name="outputResolution">The resolution of the output file.</param>
		/// <param name="hpglSetting"> </param>
		/// <param name="psSetting"> </param>
		/// <param name="fileFormatSetting"> </param>
		/// <param name="stampSetting"> </param>
		/// <param name="stampExtraOffset"> </param>
		/// <param name="colorMode"> </param>
		/// <param name="scanPassCache">The scan pass cache key or name.</param>
		/// <param name="iccContainer"> </param>
		/// <param name="scanQualitySetting"> </param>
		/// <param name="printQualitySetting"> </param>
		/// <param name="outputSizeToCurrentSizeRatio">Ratio between output job size and full wafer size</param>
		/// <param name="scaling">The scaling factor. This is used by offline inspection for the histograms.</param>
		/// <param name="fullImageSize">Size of the full image.</param>
		/// <param name="useColorStamp">if set to <c>true</c> [use color stamp].</param>
		public LantavoGffCommandParameterPreviewTiles(LantavoGffCommandPriority commandPriority, string inputFile, 
				LantavoFileType fileType, LantavoColorManagementColorSpace colorSpace, LantavoImageDataFormat imageDataFormat, 
				int pageIndex, LantavoMillimeterRectangle rectangle, object tag, long previewWidth, long previewHeight,
				IEnumerable<LantavoGffPreviewTile> tiles, LantavoResolution resolution, 
				EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, LantavoResolution outputResolution,
				LantavoHpglSetting hpglSetting, LantavoPsSetting psSetting, LantavoFileFormatSetting fileFormatSetting, LantavoStampSetting stampSetting, LantavoMillimeterSize stampExtraOffset, LantavoColorMode colorMode, string scanPassCache,
				LantavoIccContainer iccContainer, LantavoScanQualitySetting scanQualitySetting, LantavoPrintQualitySetting printQualitySetting,
				double outputSizeToCurrentSizeRatio, double scaling, LantavoMillimeterSize fullImageSize, bool useColorStamp)
			: base(LantavoGffCommandType.PreviewGenerationTile, commandPriority, inputFile, fileType, colorSpace, imageDataFormat, pageIndex, rectangle, resolution, tag, progressEventHandler, fullImageSize)
		{
			PreviewWidth = previewWidth;
			PreviewHeight = previewHeight;
			// Throws when tiles is null; the sequence is enumerated once here. Tiles wraps this
			// list in a new read-only view on each access.
			_tiles = tiles.ToList();
			OutputResolution = outputResolution;
			HpglSetting = hpglSetting;
			PsSetting = psSetting;
			FileFormatSetting = fileFormatSetting;
			StampSetting = stampSetting;
			StampExtraOffset = stampExtraOffset;
			// Replaces the Color default set by the base constructor.
			ColorMode = colorMode;
			// A null argument replaces the empty-string default from the base constructor.
			ScanPassCache = scanPassCache;
			IccContainer = iccContainer;
			ScanQualitySetting = scanQualitySetting;
			PrintQualitySetting = printQualitySetting;
			OutputSizeToCurrentSizeRatio = outputSizeToCurrentSizeRatio;
			Scaling = scaling;
			UseColorStamp = useColorStamp;
		}
	}
}
