/*
 * Connects the scan controller to a supplied ILantavoScanService: the service is required and
 * assigned, the connection is marked Connected and the active scanner is sent.
 */
using System;
using System.ServiceModel;
using De.Lantavo.Common;
using De.Lantavo.Scanner;

namespace De.Lantavo.Client.Common.Controllers
{
    public class LantavoScanControllerInternal : LantavoScanControllerBase
    {
        #region CONSTRUCTOR

        public LantavoScanControllerInternal(ILantavoScanPreviewUpdateManager scanPreviewUpdateManager, ILantavoScannerController scannerController, ILantavoScanService scanService) : base(scanPreviewUpdateManager, scannerController)
        {
            ScanService = scanService ?? throw new ArgumentNullException(nameof(scanService));
            // Raising Connected makes the base handler also send the active scanner, so
            // ScanService is assigned first.
            ScanServiceConnectionStatus = ConnectionState.Connected;
            DoSetActiveScanner();
        }

        #endregion CONSTRUCTOR

        #region METHODS

        #endregion METHODS
    }
}
