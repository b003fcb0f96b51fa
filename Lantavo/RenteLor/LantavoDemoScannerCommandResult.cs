/*
 * Holds the value each demo scanner command returns, one property per command. The high-level demo
 * scanner returns these values as they are, and rewrites the document-related ones when a document
 * is loaded, scanned or unloaded. The constructor runs Reset, so a fresh object already holds the
 * defaults.
 */
namespace De.Lantavo.RenteLor
{
	internal class LantavoDemoScannerCommandResult
	{
		public (int, bool) InitializeResult { get; set; }

		public int CancelScanModeResult { get; set; }

		public (int, bool) ObjectPositionIfDocumentExistResult { get; set; }

		public (int, (bool, bool, bool, bool, byte /* lampError */, bool, bool, bool, uint, uint, uint /* verticalResolution */)) ReadDocumentSizeDataResult { get; set; }

		public (int, (bool, bool, byte /* size */)) ReadDocumentWidthDetectionResult { get; set; }

		public (int, (bool, uint, uint, uint, uint)) ReadPixelSizeDataResult { get; set; }

		public (int, (bool, string /* firmware version */, string /* calibration status */, string /* vendor dependent version */)) ReadInformationIndicationResult { get; set; }

		public int ResetScanWindowResult { get; set; }

		public int ScanResult { get; set; }

		public int SetScanModeResult { get; set; }

		public int SetWindowResult { get; set; }

		public int StartOperationModeResult { get; set; }

		public int TestUnitReadyResult { get; set; }

		public int WriteDocumentFormatResult { get; set; }

		public int WriteGammaCorrectionDataResult { get; set; }

		public LantavoDemoScannerCommandResult()
		{
			Reset();
		}

		/// <summary>
		///     Default-Werte der Szenarien setzen
		/// </summary>
		public void Reset()
		{
			InitializeResult = (0, false);
			CancelScanModeResult = 0;
			ObjectPositionIfDocumentExistResult = (0, false);
			// The default describes an empty scanner: only the first flag is set, and every size
			// field is 0. All result codes in this method are 0.
			ReadDocumentSizeDataResult = (0, (true, false, false, false, 0, false, false, false, 0, 0, 0));
			ReadDocumentWidthDetectionResult = (0, (true, false, 0));
			ReadPixelSizeDataResult = (0, (true, 0, 0, 0, 0));
			// The three texts stay at this placeholder until the high-level Initialize writes the
			// configured firmware version into the first one.
			ReadInformationIndicationResult = (0, (true, "<n.a.>", "<n.a.>", "<n.a.>"));
			ResetScanWindowResult = 0;
			ScanResult = 0;
			SetScanModeResult = 0;
			SetWindowResult = 0;
			StartOperationModeResult = 0;
			TestUnitReadyResult = 0;
			WriteDocumentFormatResult = 0;
			WriteGammaCorrectionDataResult = 0;
		}
	}
}
