/*
 * Keeps the parameters last passed to the demo scanner's configuring commands so that later
 * commands can act on them. The high-level class reads the window tuple and the slow-scan flag
 * while it produces image data, and it maps color channels through the gamma table. Reset restores
 * every default by calling the per-command reset methods, which can also be called alone;
 * ResetScanWindow uses only the window one.
 */
using De.Lantavo.Scanner;

namespace De.Lantavo.RenteLor
{
	internal class LantavoDemoScannerCommandSetup
	{
		// Config.ObjectPositionIfDocumentExist

		public bool ObjectPositionIfDocumentExistSetupLoading { get; set; }

		// Config.SetScanMode

		public bool SetScanModeSetupSlowScan { get; set; }

		// Config.SetWindow

		public (int, int, uint, uint, uint, uint, int, (int, LantavoDorrelorColorMode, byte, byte, byte, bool, bool, (int, LantavoDorrelorReadKind, LantavoDorrelorOpticalAdjust, bool, bool, bool)))SetWindowSetup { get; set; }

		// Config.WriteDocumentFormat

		public (LantavoDorrelorOriginalFormat, bool) WriteDocumentFormatSetup { get; set; }

		// Config.WriteGammaCorrectionData

		public (LantavoGammaType, double, double) WriteGammaCorrectionDataSetup { get; set; }

		/// <summary>
		/// 256-entry lookup table indexed by an 8-bit channel value. The array instance never
		/// changes; only its contents are rewritten.
		/// </summary>
		public byte[] WriteGammaCorrectionData { get; } = new byte[256];

		public LantavoDemoScannerCommandSetup()
		{
			Reset();
		}

		public void Reset()
		{
			ObjectPositionIfDocumentExistSetupLoadingReset();
			SetScanModeSetupSlowScanReset();
			SetWindowSetupReset();
			WriteDocumentFormatSetupReset();
			WriteGammaCorrectionDataSetupReset();
		}

		public void ObjectPositionIfDocumentExistSetupLoadingReset()
		{
			ObjectPositionIfDocumentExistSetupLoading = false;
		}

		public void SetScanModeSetupSlowScanReset()
		{
			SetScanModeSetupSlowScan = false;
		}

		public void SetWindowSetupReset()
		{
			// The default window is all zero, in color mode and line read kind, with every flag
			// off.
			SetWindowSetup = (0, 0, 0, 0, 0, 0, 0, (0, LantavoDorrelorColorMode.Color, 0, 0, 0, false, false, (0, LantavoDorrelorReadKind.LineMode, LantavoDorrelorOpticalAdjust.PerformIfPossible, false, false, false)));
		}

		public void WriteDocumentFormatSetupReset()
		{
			WriteDocumentFormatSetup = (LantavoDorrelorOriginalFormat.ReferenceEdge, false);
		}

		public void WriteGammaCorrectionDataSetupReset()
		{
			WriteGammaCorrectionDataSetup = (LantavoGammaType.Gamma, 1, 1);
			// The default is the identity mapping, entry i holds i, so color bytes pass through
			// unchanged until a gamma table is computed into the array.
			for (var i = 0; i < WriteGammaCorrectionData.Length; ++i)
			{
				WriteGammaCorrectionData[i] = (byte) i;
			}
		}
	}
}
