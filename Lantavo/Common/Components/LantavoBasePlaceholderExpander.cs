using System;
using System.Collections.Generic;
using System.Globalization;

using De.Lantavo.Common.Model;
using De.Lantavo.Printer;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// Base of the placeholder expanders: holds what the expansion is made for and the expanded
  /// values by placeholder name.
  /// </summary>
  public class LantavoBasePlaceholderExpander
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LantavoBasePlaceholderExpander"/> class.
    /// </summary>
    public LantavoBasePlaceholderExpander(LantavoInstalledPrinter printer, LantavoNetworkSetting networkSetting, ILantavoBasicJobData jobData, LantavoScanCounter scanCounter, CultureInfo currentCulture)
    {
      Printer = printer;
      NetworkSetting = networkSetting;
      JobData = jobData;
      ScanCounter = scanCounter;
      CurrentCulture = currentCulture ?? CultureInfo.CurrentCulture;
    }

    #region public properties
    /// <summary>
    /// Gets the printer the expansion is made for.
    /// </summary>
    public LantavoInstalledPrinter Printer { get; }

    /// <summary>
    /// Gets the network setting.
    /// </summary>
    public LantavoNetworkSetting NetworkSetting { get; }

    /// <summary>
    /// Gets the data of the job.
    /// </summary>
    public ILantavoBasicJobData JobData { get; }

    /// <summary>
    /// Gets the scan counter.
    /// </summary>
    public LantavoScanCounter ScanCounter { get; }

    /// <summary>
    /// Gets the culture the values are formatted with.
    /// </summary>
    public CultureInfo CurrentCulture { get; }

    /// <summary>
    /// Gets the expanded values by placeholder name, filled by <see cref="ExpandPlaceholders"/>.
    /// </summary>
    public Dictionary<string, string> ExpandedPlaceholders { get; } = new Dictionary<string, string>();
    #endregion

    #region public methods
    /// <summary>
    /// Expands the placeholders anew.
    /// </summary>
    /// <param name="dateTimeNow">The date time now.</param>
    /// <returns>The expanded values by placeholder name.</returns>
    public Dictionary<string, string> ExpandPlaceholders(DateTime dateTimeNow)
    {
      ExpandedPlaceholders.Clear();
      FillPlaceholderExpansion(dateTimeNow);
      return ExpandedPlaceholders;
    }
    #endregion

    #region protected methods
    /// <summary>
    /// Fills the placeholder expansion; specializations add their placeholders.
    /// </summary>
    /// <param name="dateTimeNow">The date time now.</param>
    protected virtual void FillPlaceholderExpansion(DateTime dateTimeNow)
    {
    }
    #endregion
  }
}
