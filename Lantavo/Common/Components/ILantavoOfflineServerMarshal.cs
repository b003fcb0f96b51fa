using System;
using System.Xml.Serialization;

using De.Lantavo.Common.Model;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// Offline server marshal interface
  /// </summary>
  public interface ILantavoOfflineServerMarshal : IDisposable
  {
    /// <summary>
    /// Gets a value indicating whether any offline server instance is running.
    /// </summary>
    bool IsOfflineServerRunning { get; }

    /// <summary>
    /// Starts the offline server.
    /// </summary>
    /// <param name="serverType">Type of the server (user or system)</param>
    void StartOfflineServer(LantavoServerType serverType, string fileNameAppendage);

    /// <summary>
    /// Stops the offline server.
    /// </summary>
    void StopOfflineServer();

    /// <summary>
    /// Gets the static data.
    /// </summary>
    /// <param name="isOfflineServer">if set to <c>true</c> [is offline server].</param>
    /// <returns>ILantavoServerStaticData.</returns>
    ILantavoServerStaticData GetStaticData(bool isOfflineServer);
  }
}
