using System.Collections.Generic;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// Static server data interface.
  /// </summary>
  public interface ILantavoServerStaticData
  {
    /// <summary>
    /// Gets the database directory.
    /// </summary>
    /// <value>
    /// The database directory.
    /// </value>
    string DatabaseDirectory { get; }

    /// <summary>
    /// Gets the resource directory.
    /// </summary>
    /// <value>
    /// The resource directory.
    /// </value>
    string ResourceDirectory { get; }

    /// <summary>
    /// Gets the system images directory.
    /// </summary>
    /// <value>
    /// The system images directory.
    /// </value>
    string SystemImagesDirectory { get; }

    /// <summary>
    /// Gets the user images directory.
    /// </summary>
    /// <value>
    /// The user images directory.
    /// </value>
    string UserImagesDirectory { get; }

    /// <summary>
    /// Gets the system file name prefix.
    /// </summary>
    /// <value>
    /// The system file name prefix.
    /// </value>
    string SystemFileNamePrefix { get; }

    /// <summary>
    /// Gets the user file name prefix.
    /// </summary>
    /// <value>
    /// The user file name prefix.
    /// </value>
    string UserFileNamePrefix { get; }

    /// <summary>
    /// Gets a value indicating whether static system files are enabled.
    /// </summary>
    /// <value>
    /// <c>true</c> if system file is enabled; otherwise, <c>false</c>.
    /// </value>
    bool SystemFileEnabled { get; }

    /// <summary>
    /// Gets a value indicating whether static user files are enabled.
    /// </summary>
    /// <value>
    /// <c>true</c> if user file is enabled; otherwise, <c>false</c>.
    /// </value>
    bool UserFileEnabled { get; }

    /// <summary>
    /// Gets the activation file name prefix.
    /// </summary>
    /// <value>
    /// The activation file name prefix.
    /// </value>
    string ActivationFileNamePrefix { get; }

    /// <summary>
    /// Gets the presets file version to used while reading / writing resp. for updating the other data resource files of the offline server.
    /// </summary>
    /// <value>
    /// The presets file version.
    /// </value>
    int PresetsFileVersion { get; }

    /// <summary>
    /// Gets the preset file base names.
    /// </summary>
    /// <value>
    /// The preset file base names.
    /// </value>
    IReadOnlyDictionary<string, string> PresetFileBaseNames { get; }

    /// <summary>
    /// Gets the information lines that are to be shown on the message area of the UI
    /// </summary>
    /// <value>
    /// The information lines.
    /// </value>
    IList<string> InfoLines { get; }
  }
}
