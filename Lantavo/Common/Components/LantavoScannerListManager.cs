/*
 * Builds the list of scanner descriptions from XML files found in the subfolders of a static
 * scanner directory, and marks each entry as installed or not by matching its device name against
 * driver descriptions under a local machine registry key. The constructor resolves the directory
 * and reads the list once, and AvailableScanners hands out that same list. The static
 * CheckAllScanner re-evaluates the installed state on a caller's list and reports whether anything
 * changed. Scanners are read only on Windows; on other platforms the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using System.Xml.Serialization;
using De.Lantavo.Common.Model;
using LantavoSystemToolPortable;

using JalroVel;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// Handels the list of available scanners. 
  /// </summary>
  public sealed class LantavoScannerListManager : ILantavoScannerListManager
  {
    #region Style values
    private const string IMAGING_DEVICE_REGISTRY_KEY = @"SYSTEM\CurrentControlSet\Control\Class\{6bdd1fc6-810f-11d0-bec7-08002be2092f}";
    #endregion

    #region instance methods
    public LantavoScannerListManager(string sourceDirectory)
    {
      // A null argument throws, but a missing directory only logs a warning and stores an empty
      // string, which makes ReadAvailableScanners skip scanning and leave the list empty.
      if(sourceDirectory == null)
      {
        throw new ArgumentNullException(nameof(sourceDirectory));
      }
      var sourceDir = new DirectoryInfo(sourceDirectory);
      if(!sourceDir.Exists)
      {
        LantavoTracer.TraceWarning("StaticScannerDirectory {0} does not exist. (SourceDirectory {1})", sourceDir.FullName, sourceDirectory);
        _staticScannerDirectory = string.Empty;
      }
      else
      {
        _staticScannerDirectory = sourceDir.FullName;
      }
      // This is the only place that fills _availableScanners, so the list reflects the directory
      // contents at construction time.
      ReadAvailableScanners();
    }

    #region ILantavoScannerListManager Members

    public IEnumerable<LantavoScannerInfoNG> AvailableScanners => _availableScanners;
    #endregion

    /// <summary>
    /// Read the scanner list.
    /// </summary>
    private void ReadAvailableScanners()
    {
      if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
      {
        // The registry key is not null-checked here; CheckDriverInstallationReg treats a null
        // parent key as "not found", so scanners with a device name are then marked NotInstalled.
        var imageDeviceRegistry = LantavoRegistry.GetLocalMachineRegistryKey(IMAGING_DEVICE_REGISTRY_KEY);
        _availableScanners.Clear();
        if(!string.IsNullOrEmpty(_staticScannerDirectory))
        {
          // Only the direct subfolders are visited, and each subfolder becomes the base for that
          // scanner's relative resource paths.
          foreach(var directory in Directory.GetDirectories(_staticScannerDirectory, "*", SearchOption.TopDirectoryOnly))
          {
            foreach(var filename in LantavoNewTools.EnumerateFiles(directory, ".xml").ToArray())
            {
              try
              {
                // The header is read first so that XML files from other reader modules are skipped
                // without full deserialization.
                var dataObjectHeader = LantavoXmlManager.GetXmlHeader(filename);
                if(dataObjectHeader != null)
                {
                  if(dataObjectHeader.ReaderModule?.Name == "ScannerInfoNG")
                  {
                    var ser = new XmlSerializer(typeof(LantavoScannerInfoNG));
                    var scannerInfoNG = LantavoXmlManager.XmlToEntity<LantavoScannerInfoNG>(filename, ser);
                    if(scannerInfoNG != null)
                    {
                      ProcessAvailableScannerNG(imageDeviceRegistry, directory, scannerInfoNG);
                      _availableScanners.Add(scannerInfoNG);
                    }
                    continue;
                  }
                }
              }
              catch(System.Runtime.Serialization.SerializationException exSer)
              {
                throw new LantavoSingletonCannotBeInitializedException(exSer);
              }
              catch(ArgumentNullException exNull)
              {
                LantavoTracer.TraceInfo("The XML file '{0}' is not a valid scanner info object.", filename);
                throw new LantavoSingletonCannotBeInitializedException(exNull);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Checks all scanner objects, whether they are installed on the computer.
    /// </summary>
    public static bool CheckAllScanner(IList<LantavoScannerInfoNG> availableScannerInfos)
    {
      // The result becomes true only when at least one entry's Installed value actually flips. If
      // an exception occurs, it is traced, and updates made before it are kept.
      var result = false;
      try
      {
        if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && availableScannerInfos != null && availableScannerInfos.Count > 0)
        {
          var imageDeviceRegistry = LantavoRegistry.GetLocalMachineRegistryKey(IMAGING_DEVICE_REGISTRY_KEY);
          if(imageDeviceRegistry != null)
          {
            foreach(var availableScannerInfo in availableScannerInfos)
            {
              // Entries without a display name keep their current Installed value.
              if(string.IsNullOrWhiteSpace(availableScannerInfo.DisplayName))
              {
                continue;
              }
              // Same rule as the initial check: no device name means no driver is needed.
              var st = string.IsNullOrWhiteSpace(availableScannerInfo.DorrelorDeviceName) || CheckDriverInstallationReg(availableScannerInfo.DorrelorDeviceName, imageDeviceRegistry) ? LantavoInstalled.Installed : LantavoInstalled.NotInstalled;
              if(availableScannerInfo.Installed != st)
              {
                availableScannerInfo.Installed = st;
                result = true;
              }
            }
          }
        }
      }
      catch(Exception ex)
      {
        LantavoTracer.TraceException(ex);
      }
      return result;
    }

    /// <summary>
    /// Check scanner drivers key.
    /// </summary>
    /// <param name="deviceName">The name of the device.</param>
    /// <param name="parentKey">The parent key.</param>
    /// <returns>true if device driver registry key was found, else false</returns>
    private static bool CheckDriverInstallationReg(string deviceName, RegistryKey parentKey)
    {
      var res = false;
      try
      {
        if (parentKey != null)
        {
          // Only subkeys whose names parse as integers are inspected. For example, "0000" passes
          // and "Properties" is skipped. Each inspected subkey's DriverDesc is compared
          // case-insensitively with deviceName, and the first match ends the search.
          foreach (var subKeyName in parentKey.GetSubKeyNames())
          {
            int id;
            if (int.TryParse(subKeyName, out id))
            {
              var value = (string)parentKey.OpenSubKey(subKeyName).GetValue("DriverDesc");
              if (value != null && string.Equals(value, deviceName, StringComparison.OrdinalIgnoreCase))
              {
                res = true;
                break;
              }
            }
          }
          if (res)
          {
            LantavoTracer.TraceInfo("Found driver for {0}.", deviceName);
          }
          else
          {
            LantavoTracer.TraceInfo("No driver found for {0}.", deviceName);
          }
        }
        else
        {
          LantavoTracer.TraceInfo("No image devices found.");
        }
      }
      catch (Exception ex)
      {
        // Any exception, for example from a subkey that cannot be opened, is traced, and the
        // method returns the value found so far. A failure before a match therefore reports "not
        // installed".
        LantavoTracer.TraceException(ex);
      }
      return res;
    }

    /// <summary>
    /// Fill the available scanner list.
    /// </summary>
    /// <param name="parentKey">The imaging device.</param>
    /// <param name="directory">The directory.</param>
    /// <param name="scannerInfoNG">The scanner info NG.</param>
    private static void ProcessAvailableScannerNG(RegistryKey parentKey, string directory, LantavoScannerInfoNG scannerInfoNG)
    {
      // resource directory
      if(!string.IsNullOrWhiteSpace(scannerInfoNG.ResourceDirectory))
      {
        // ResourceDirectory must be resolved first because the ICC and image file names below are
        // combined with it. For example, with directory C:\S\X, ResourceDirectory "res" and
        // ImageFileName "a.png", the image path becomes C:\S\X\res\a.png. A rooted value replaces
        // the base, as Path.Combine does.
        scannerInfoNG.ResourceDirectory = Path.Combine(directory, scannerInfoNG.ResourceDirectory);
      }
      else
      {
        scannerInfoNG.ResourceDirectory = directory;
      }
      // color lab icc profiles
      if(!string.IsNullOrWhiteSpace(scannerInfoNG.IccFileNameColor))
      {
        scannerInfoNG.IccFileNameColor = Path.Combine(scannerInfoNG.ResourceDirectory, scannerInfoNG.IccFileNameColor);
      }
      // image filenames
      if(!string.IsNullOrWhiteSpace(scannerInfoNG.ImageFileName))
      {
        scannerInfoNG.ImageFileName = Path.Combine(scannerInfoNG.ResourceDirectory, scannerInfoNG.ImageFileName);
      }

      // An empty device name means no driver is needed, so the scanner counts as installed.
      if(!string.IsNullOrWhiteSpace(scannerInfoNG.DorrelorDeviceName))
      {
        scannerInfoNG.Installed = CheckDriverInstallationReg(scannerInfoNG.DorrelorDeviceName, parentKey) ? LantavoInstalled.Installed : LantavoInstalled.NotInstalled;
      }
      else
      {
        scannerInfoNG.Installed = LantavoInstalled.Installed;
      }
    }
    #endregion

    #region instance
    private readonly string _staticScannerDirectory;
    /// <summary>
    /// This list instance is returned directly by AvailableScanners and is filled once by the
    /// constructor.
    /// </summary>
    private readonly List<LantavoScannerInfoNG> _availableScanners = new List<LantavoScannerInfoNG>();
    #endregion
  }
}
