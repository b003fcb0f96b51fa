using De.Lantavo.Scanner;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// Shows the preview of a running scan, fed with its image lines as they arrive.
    /// </summary>
    public interface ILantavoScanPreviewUpdateManager
    {
        void StartPreview(LantavoPreviewInfoResponse previewInfo);

        void AddPreviewData(byte[] data, int count);

        void EndPreview();
    }
}
