namespace DORRELOR.BoundaryContracts.Printer;

using System.Collections.ObjectModel;

/// <summary>
/// Contains the dynamic printer information.
/// </summary>
public class DynamicPrinterInfo
{
    /// <summary>Gets or sets the printer error information.</summary>
    public PrinterErrors PrinterErrors { get; set; }

    /// <summary>Gets or sets the printer warning information.</summary>
    public PrinterWarnings PrinterWarnings { get; set; }

    /// <summary>Gets or sets the printer activity state.</summary>
    public PrinterActivities PrinterActivities { get; set; }

    /// <summary>Gets or sets the information whether the printer is in configuration.</summary>
    /// <value>
    ///   <c>true</c> if in configuration; otherwise, <c>false</c>.
    /// </value>
    public bool IsInConfiguration { get; set; }

    /// <summary>Gets or sets the information if the open api folder is connected.</summary>
    /// <value>
    ///   <c>true</c> if open api folder is connected; otherwise, <c>false</c>.
    /// </value>
    public bool FolderConnected { get; set; }

    /// <summary>Gets or sets the information if the open api stacker is connected.</summary>
    /// <value>
    ///   <c>true</c> if open api  stacker is connected; otherwise, <c>false</c>.
    /// </value>
    public bool StackerConnected { get; set; }

    /// <summary>Gets or sets the code available unit.</summary>
    /// <value>The code available unit.</value>
    public long CodeAvailableUnit { get; set; }

    /// <summary>Gets the media feeds status.</summary>
    /// <value>The feeders.</value>
    public Collection<FeederState> Feeders { get; } = new ();

    /// <summary>Gets or sets a value indicating whether the printer requires a short paper confirmation for some special cases.</summary>
    /// <value>
    ///   <c>true</c> if confirmation is required; otherwise, <c>false</c>.
    /// </value>
    public bool RequiresShortPaperConfirmation { get; set; }

    /// <summary>Gets or sets the code error.</summary>
    /// <value>The code error or <see cref="OpenApiStatusCode.NoError" />.</value>
    public long CodeError { get; set; }

    /// <summary>Gets or sets the open api status.</summary>
    /// <value>The open api status.</value>
    public long OpenApiStatus { get; set; }

    /// <summary>Gets or sets the open api ready status.</summary>
    /// <value>The open api ready status.</value>
    public long OpenApiReadyStatus { get; set; }

    /// <summary>Gets or sets the code op call warning.</summary>
    /// <value>The code op call warning.</value>
    public long CodeOpCallWarning { get; set; }

    /// <summary>Gets or sets the code op call toner.</summary>
    /// <value>The code op call toner.</value>
    public long CodeOpCallToner { get; set; }

    /// <summary>Gets or sets the code op call system.</summary>
    /// <value>The code op call system.</value>
    public long CodeOpCallSystem { get; set; }

    /// <summary>Gets or sets the code op call.</summary>
    /// <value>The code op call or <see cref="OpenApiOperatorCallCode.None" />.</value>
    public long CodeOpCall { get; set; }

    /// <summary>Gets or sets the code paper jam.</summary>
    /// <value>The code paper jam or <see cref="OpenApiPaperJamCode.None" />.</value>
    public long CodePaperJam { get; set; }

    /// <summary>Gets or sets the code open door.</summary>
    /// <value>The code open door.</value>
    public long CodeDoorOpen { get; set; }

    /// <summary>Gets or sets the toner fill states.</summary>
    /// <value>The toners.</value>
    public Collection<Toner> Toners { get; } = new ();

    /// <summary>Gets the paper exits.</summary>
    /// <value>The paper exits.</value>
    public Collection<PaperExit> PaperExits { get; } = new ();

    /// <summary>Gets or sets the machine counter.</summary>
    /// <value>The machine counter.</value>
    public MachineCounter MachineCounter { get; set; } = new ();

    /// <summary>Gets the processed counters.</summary>
    /// <value>The processed counters.</value>
    public Collection<ProcessedCounter> ProcessedCounters { get; } = new ();

    /// <summary>Gets or sets the number of jobs queued.</summary>
    /// <value>The number of jobs queued.</value>
    public int NumberOfJobsQueued { get; set; }

    /// <summary>
    /// Gets or sets the last wire cleaning total counter. Duplicate of
    /// Asset management. Should be updated at the same time as counters for DAP are lodged.
    /// </summary>
    public long LastWireCleaningTotalCounter { get; set; }
}
