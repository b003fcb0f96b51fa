using System;
using System.Globalization;
using System.IO;
using System.Linq;


using De.Lantavo.Common.Model;
using De.Lantavo.Printer;

namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// The user, jobpage and page specific expander expecializations.
  /// </summary>
  public class LantavoStampPlaceholderExpander : LantavoBasePlaceholderExpander
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LantavoStampPlaceholderExpander"/> class.
    /// </summary>
    /// <param name="jobPage">The job page.</param>
    /// <exception cref="System.ArgumentNullException">jobPage</exception>
    public LantavoStampPlaceholderExpander(LantavoInstalledPrinter printer, LantavoNetworkSetting networkSetting, LantavoJobPage jobPage, LantavoScanCounter scanCounter, CultureInfo currentCulture)
      : this(printer, networkSetting, jobPage, LantavoBasicJobData.Create(jobPage?.JobFile?.JobItem), scanCounter, currentCulture)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LantavoStampPlaceholderExpander"/> class.
    /// </summary>
    /// <param name="jobPage">The job page.</param>
    /// <exception cref="System.ArgumentNullException">jobPage</exception>
    public LantavoStampPlaceholderExpander(LantavoInstalledPrinter printer, LantavoNetworkSetting networkSetting, LantavoJobPage jobPage, ILantavoBasicJobData jobData, LantavoScanCounter scanCounter, CultureInfo currentCulture)
      : base(printer, networkSetting, jobData, scanCounter, currentCulture)
    {
      // Both constructors reach this check; the first one passes jobPage to BasicJobData before
      // the null check runs.
      _jobPage = jobPage ?? throw new ArgumentNullException(nameof(jobPage));
    }
    
    #region protected methods
    /// <summary>
    /// Fills the placeholder expansion.
    /// </summary>
    /// <param name="dateTimeNow">The date time now.</param>
    protected override void FillPlaceholderExpansion(DateTime dateTimeNow)
    {
      // Base placeholders are filled first so the page-specific values below overwrite any entries
      // with the same key.
      base.FillPlaceholderExpansion(dateTimeNow);
      if(_jobPage != null)
      {
        var jobFile = _jobPage.JobFile;
        var jobItem = jobFile.JobItem;
        // Copy and print jobs number pages among active pages only and also fill the source page
        // number.
        if(jobItem.JobType.HasAny(LantavoJobTypes.Copy | LantavoJobTypes.Print))
        {
          string fileName;
          try
          {
            // if this is called recently after a copy operation, the original filename would be, the one from the spooling scan and not prescan (source document)
            // so its a known issue, that in a copy job the filename placeholder is empty
            fileName = Path.GetFileName(jobFile.FileDetail.OriginalFileName);
          }
          catch(ArgumentException)
          {
            // GetFileName throws ArgumentException on invalid path characters; the raw name is
            // used instead.
            fileName = jobFile.FileDetail.OriginalFileName;
          }
          ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_FileName_Name] = fileName;
          // Source page number is one-based: PageIndex 0 shows "1".
          ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_SourcePageNumber_Name] = (_jobPage.PageIndex + 1).ToString(CurrentCulture);

          // Counts only active pages. A page that is not active is missing from the filtered list,
          // so IndexOf gives -1 and the number shows "0".
          ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_PageNumber_Name] = (jobItem.JobPages.Where(x => x.CalculateUnitaryActive() == LantavoProcessState.Activ).ToList().IndexOf(_jobPage) + 1)
              .ToString(CurrentCulture);
          // Returns early so the scan branch's page number and empty source page number are not
          // applied.
          return;
        }
        else if(jobFile.ScanSetting != null && jobFile.ScanSetting.ScanStatus != LantavoScanStatus.Offline)
        {
          var fileName = jobFile.ScanSetting.FileName;
          var imageFormat = jobFile.ScanSetting.FileFormatOutputSetting;
          if(imageFormat != null)
          {
            // The output format's default extension is appended, for example "scan" becomes
            // "scan.tif" when that format's DefaultExtension is "tif".
            fileName += @"." + imageFormat.DefaultExtension;
          }
          ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_FileName_Name] = fileName;
        }
        else
        {
          ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_FileName_Name] = string.Empty;
        }

        // Scan jobs count every page of the job, active or not, one-based.
        ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_PageNumber_Name] = (jobItem.JobPages.IndexOf(_jobPage) + 1).ToString(CurrentCulture);
        ExpandedPlaceholders[LantavoCommonResource.StampPlaceholder_SourcePageNumber_Name] = string.Empty;
      }
    }
    #endregion

    #region private fields
    private readonly LantavoJobPage _jobPage;
    #endregion
  }
}
