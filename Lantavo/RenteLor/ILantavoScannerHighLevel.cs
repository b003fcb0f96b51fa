using De.Lantavo.Scanner;

namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// The commands of a scanner as the scanner manager uses them; implemented by the demo scanner
    /// and by the STI scanner. Each returns the device's error code (0 = success) first.
    /// </summary>
    internal interface ILantavoScannerHighLevel
    {
        LantavoDetailedError GetCurrentDetailedError();

        (int, bool) Initialize();

        int TestUnitReady();

        int CancelScanMode();

        int SetScanMode(bool slowScan);

        int ResetScanWindow();

        int WriteDocumentFormat(LantavoDorrelorOriginalFormat originalFormat, bool automaticWidthDetection);

        int WriteGammaCorrectionData();

        int WriteGammaCorrectionData(LantavoGammaType method, double gamma, double slope);

        int StartOperationMode(LantavoOperationMode operationMode);

        (int, (bool, string, string, string)) ReadInformationIndication();

        /// <summary>
        /// Valid, DExist, SST, AData, DocGuideWidth, FUp, Board, Start, DocumentLength,
        /// DocumentLeftX and DocumentWidth (the last three in scanner units).
        /// </summary>
        (int, (bool, bool, bool, bool, byte, bool, bool, bool, uint, uint, uint)) ReadDocumentSizeData();

        (int, (bool, bool, byte)) ReadDocumentWidthDetection();

        int SetWindow(int resolutionX, int resolutionY, uint upperLeftX, uint upperLeftY, uint width, uint length, int brightness, int contrast, LantavoDorrelorColorMode colorMode, byte documentType, byte documentSize, byte documentANSISize, bool automaticThreshold, bool removeBackground, int sharpnessLevel, LantavoDorrelorReadKind readKind, LantavoDorrelorOpticalAdjust opticalAdjust, bool unload, bool startMd, bool despeckle);

        int Scan();

        (int, (bool, uint, uint, uint, uint)) ReadPixelSizeData();

        /// <summary>
        /// Fills the buffer; returns a flag, the error code, the number of bytes written and
        /// whether the end of the image data is reached.
        /// </summary>
        (bool, int, int, bool) ReadImageData(byte[] imageData);

        (int, bool) ObjectPositionIfDocumentExist(bool loading);
    }
}
