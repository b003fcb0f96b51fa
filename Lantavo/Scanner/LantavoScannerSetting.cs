/*
 * Holds a document format type and a slow-mode flag; CopyFrom overwrites both from another
 * instance and throws ArgumentNullException on null before touching either value.
 */
using System;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace De.Lantavo.Scanner
{
    public class LantavoScannerSetting
    {
        public LantavoDocumentFormatType DocumentFormatType { get; set; }

        public bool SlowMode { get; set; }

        public void CopyFrom(LantavoScannerSetting sourceSetting)
        {
            if (sourceSetting == null)
            {
                throw new ArgumentNullException(nameof(sourceSetting));
            }

            DocumentFormatType = sourceSetting.DocumentFormatType;
            SlowMode = sourceSetting.SlowMode;
        }
    }
}
