using System;
using System.Linq;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Reprents settings for the print management server.
    /// </summary>
    public class LantavoServerSetting
    {
        private Int32 _numberOfGffThreads;

        /// <summary>
        /// Default "road of <see cref="DataSource"/>property".
        /// </summary>
        public const String DefaultDataSource = @"(LocalDB)\MSSQLLocalDB";

        /// <summary>
        /// Stores the default name of the database containing output setting.
        /// </summary>
        public const String DefaultJobDatabaseName = "PrintManagementServerDb";

        /// <summary>
        /// Stores the default name of the database containing accounting data.
        /// </summary>
        public const String DefaultAccountingDatabaseName = "AuthorizationDb";

        /// <summary>
        /// Gets or sets the <see cref="LantavoSystemSetting"/> containing the system behaviour and the job processing steps.
        /// </summary>
        public LantavoSystemSetting SystemSetting { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="LantavoSystemSettingStatic"/> containing all values for restrictions and system defaults
        /// that can not be changed by the system web client.
        /// </summary>
        public LantavoSystemSettingStatic SystemSettingStatic { get; private set; }

        /// <summary>
        /// Gets setting that more frequently change and need to be updated separately from Database.xml.
        /// </summary>
        public LantavoServerSettingDynamic ServerSettingDynamic { get; private set; }

        /// <summary>
        /// Gets or sets <see cref="bool"/> that determines whether the application represents Printsystem Server (<c>true</c>) or Client (<c>false</c>).
        /// </summary>
        /// <remarks>
        /// Default value is <c>false</c>
        /// </remarks>
        public static Boolean ApplicationIsServer { get; set; } = false;

        /// <summary>
        /// Determines whether application handles jobs (e.g. validation of jobs)
        /// </summary>
        public static Boolean ApplicationDoesJobValidation { get; set; } = false;

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the database
        /// containing the jobs.
        /// </summary>
        /// <remarks>
        /// Set to <see cref="DefaultJobDatabaseName"/> by default.
        /// </remarks>
        public String JobDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the database
        /// containing the accounting data.
        /// </summary>
        /// <remarks>
        /// Set to <see cref="DefaultAccountingDatabaseName"/> by default.
        /// </remarks>
        public String AccountingDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the data source
        /// containing the jobs.
        /// </summary>
        /// <remarks>
        /// Set to <see cref="DefaultDataSource"/> by default.
        /// </remarks>
        public String DataSource { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the files directory.
        /// </summary>
        /// <remarks>
        /// Set to "FilePool" by default.
        /// </remarks>
        public String FilePoolDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the sheets directory.
        /// </summary>
        /// <remarks>
        /// Set to "Sheets" by default.
        /// </remarks>
        public String SheetDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the preview directory.
        /// </summary>
        /// <remarks>
        /// Set to "Preview" by default.
        /// </remarks>
        public String PreviewDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the job tickets directory.
        /// </summary>
        /// <remarks>
        /// Set to an empty string by default.
        /// </remarks>
        public String JobTicketImportDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the job tickets directory.
        /// </summary>
        /// <remarks>
        /// Set to "JobTickets" by default.
        /// </remarks>
        public String JobTicketDebugDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Boolean"/> determining whether the Verbose mode is turneded on for the GFF. 
        /// If the Verbose mode is true more info are cleared by logging end Trace Console.
        /// </summary>
        public Boolean GffVerboseMode { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Boolean"/> determining whether the the graphics engines are always 
        /// deleted when the GFF has no jobs to process. If this Value is <c>false</c> the Gff will reuse the 
        /// engine next time to save time.
        /// </summary>
        public Boolean GffKillIdleGraphicsEngines { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Int32"/> determining how may GFFThreads are used by the Jobmanager.
        /// If the value is less then zero the number is chosen depending on the System performance.
        /// </summary>
        public Int32 NumberOfGffThreads
        {
            get { return _numberOfGffThreads; }
            // No range check: every value, negative included, is stored as given. By the property
            // description, any value below zero leaves the thread count to be chosen from system
            // performance.
            set { _numberOfGffThreads = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the job data directory.
        /// </summary>
        /// <remarks>
        /// Set to "JobData" by default.
        /// </remarks>
        public String JobDataDirectory { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the update repository directory.
        /// </summary>
        /// <remarks>
        /// Set to "UpdateRepository" by default.
        /// </remarks>
        public String UpdateRepository { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the printers directory.
        /// </summary>
        /// <remarks>
        /// Set to "Printer" by default.
        /// </remarks>
        public String PrinterDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the static printers directory.
        /// </summary>
        /// <remarks>
        /// Set to "StaticPrinter" by default.
        /// </remarks>
        public String StaticPrinterDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the scanners directory.
        /// </summary>
        /// <remarks>
        /// Set to "Scanner" by default.
        /// </remarks>
        public String ScannerDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the static scanners directory.
        /// </summary>
        /// <remarks>
        /// Set to "StaticScanner" by default.
        /// </remarks>
        public String StaticScannerDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the plugin directory.
        /// </summary>
        /// <remarks>
        /// Set to "Plugin" by default.
        /// </remarks>
        public String PluginDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the database directory.
        /// </summary>
        /// <remarks>
        /// Set to "Database" by default.
        /// </remarks>
        public String DatabaseDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the resource directory.
        /// </summary>
        /// <remarks>
        /// Set to "Resource" by default.
        /// </remarks>
        public String ResourceDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the accounting log directory.
        /// It must be located on the same drive as JobDataDirectory.
        /// </summary>
        /// <remarks>
        /// Set to "MonPath1\LogDir" by default.
        /// </remarks>
        public String AccountingLogDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the font used for PDF output.
        /// </summary>
        public String PdfFontName { get; set; } = "Arial";

        /// <summary>
        /// Gets or sets the <see cref="LantavoLocalFileTransmissionMode"/> determining how local files may be passed from clients to the server.
        /// </summary>
        public LantavoLocalFileTransmissionMode LocalFileTransmissionMode { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Int32"/> containing the port for the webserver.
        /// </summary>
        /// <remarks>
        /// Set to 80 by default.
        /// </remarks>
        public Int32 WebserverPort { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Int32"/> containing the interval in milliseconds used between pollings.
        /// </summary>
        public Int32 JobManagerPollingInterval { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Int32"/> determining the maximum packet size of this component.
        /// </summary>
        public Int32 UploadPackageSize { get; set; }
        
        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the path where the debug infos of the graphics engine will be stored.
        /// </summary>
        public String GraphicsEngineDebugPath { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the web content.
        /// </summary>
        /// <remarks>
        /// Set to "WebContent" by default.
        /// </remarks>
        public String WebContent { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the folder name of the PrintPro content within the website.
        /// </summary>
        public String ClickOncePrintProFolderName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the PrintPro application.
        /// </summary>
        public String ClickOncePrintProApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the folder name of the track content within the website.
        /// </summary>
        public String ClickOnceTrackFolderName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the track application.
        /// </summary>
        public String ClickOnceTrackApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the folder name of the Status content within the website.
        /// </summary>
        public String ClickOnceStatusFolderName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the Status application.
        /// </summary>
        public String ClickOnceStatusApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the folder name of the ImagePro content within the website.
        /// </summary>
        public String ClickOnceImageProFolderName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the name of the ImagePro application.
        /// </summary>
        public String ClickOnceImageProApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the auto detection fallback.
        /// </summary>
        public String AutoDetectionFallback { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the relative path to the mailbox directory.
        /// </summary>
        /// <remarks>
        /// Set to "Mailboxes" by default.
        /// </remarks>
        public String MailboxDirectory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the certificate thumbprint.
        /// </summary>
        public String CertificateThumbprint { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="String"/> containing the path to the graphics engines data.
        /// </summary>
        public String GraphicsEngineDataPath { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Int32"/> The intervall in which the servie will wait before authentication a mailbox.
        /// </summary>
        public Int32 MailboxAuthenticationTimer { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Int32"/> Maximum area for output processing steps like "Shift off set", "Page distribution" and "text render".
        /// </summary>
        public Int32 MaximumTextRenderSize { get; set; }

        /// <summary>
        /// Gets or sets whether CheckGamutEx is used.
        /// </summary>
        public Boolean UseCheckGamutEx { get; set; }

        /// <summary>
        /// If set to true the JobValidator and JobCreator use custom gs.fontmap file instead of the default font map.
        /// The gs.fontmap file must exist inside Win86/Win64 directory or the validation will fail.
        /// </summary>
        public Boolean UseGsFontMapFile { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoServerSetting"/> class.
        /// </summary>
        public LantavoServerSetting()
        {
            // All three setters are private, so each nested object lives exactly as long as this
            // one and can only be changed in place.
            this.SystemSetting = new LantavoSystemSetting();
            this.SystemSettingStatic = new LantavoSystemSettingStatic();
            // Update this instance through its setters or Merge rather than replacing it. Handlers
            // attached to its PropertyChanged event then keep receiving notifications.
            this.ServerSettingDynamic = new LantavoServerSettingDynamic();

            // These start from the public constants, so other code can compare a value against the
            // default. The data source default names the default SQL Server LocalDB instance.
            this.JobDatabaseName = DefaultJobDatabaseName;
            this.AccountingDatabaseName = DefaultAccountingDatabaseName;
            this.DataSource = DefaultDataSource;

            // The folder settings are relative names, not absolute paths.
            this.FilePoolDirectory = "FilePool";
            this.SheetDirectory = "Sheets";
            this.PreviewDirectory = "Preview";
            // Unlike the debug folder, the import folder has no default name.
            this.JobTicketImportDirectory = String.Empty;
            this.JobTicketDebugDirectory = "JobTickets";
            this.GffVerboseMode = false;
            this.GffKillIdleGraphicsEngines = false;
            // -1 is below zero, so by default the number of threads is chosen from system
            // performance rather than fixed.
            this.NumberOfGffThreads = -1;
            this.JobDataDirectory = "JobData";
            this.UpdateRepository = "UpdateRepository";
            this.PrinterDirectory = "Printer";
            this.StaticPrinterDirectory = "StaticPrinter";
            this.ScannerDirectory = "Scanner";
            this.StaticScannerDirectory = "StaticScanner";
            // The debug and data paths of the graphics engine get folder defaults here, like the
            // directories above.
            this.GraphicsEngineDebugPath = "GffDebug";
            this.PluginDirectory = "Plugin";
            this.DatabaseDirectory = "Database";
            this.ResourceDirectory = "Resource";
            // The doubled backslash is a C# escape, so the stored value holds a single separator
            // and names one nested folder. By its description, this folder must be on the same
            // drive as JobDataDirectory.
            this.AccountingLogDirectory = "MonPath1\\LogDir";
            // 80 is the standard HTTP port. JobManagerPollingInterval is not assigned in this
            // constructor and so starts at 0.
            this.WebserverPort = 80;
            // Stored without any check, like NumberOfGffThreads, and negative by default.
            this.UploadPackageSize = -1;
            this.WebContent = "WebContent";
            // Each web client gets a folder under wwwroot plus an application name. The two are
            // set in pairs, and the folder uses a forward slash as separator. Keep a folder and
            // its name in step when changing either.
            this.ClickOncePrintProFolderName = "wwwroot/Zentrova PrintPro";
            this.ClickOncePrintProApplicationName = "Zentrova PrintPro";
            this.ClickOnceTrackFolderName = "wwwroot/Zentrova Accounting Center";
            this.ClickOnceTrackApplicationName = "Zentrova Accounting Center";
            this.ClickOnceStatusFolderName = "wwwroot/Zentrova Status";
            this.ClickOnceStatusApplicationName = "Zentrova Status";
            this.ClickOnceImageProFolderName = "wwwroot/Zentrova ImagePro";
            this.ClickOnceImageProApplicationName = "Zentrova ImagePro";
            this.AutoDetectionFallback = String.Empty;
            this.MailboxDirectory = "Mailboxes";
            this.CertificateThumbprint = String.Empty;
            this.GraphicsEngineDataPath = "GffData";
            this.MailboxAuthenticationTimer = 120000; 
            this.MaximumTextRenderSize = 0;
            this.UseCheckGamutEx = false;
            this.LocalFileTransmissionMode = LantavoLocalFileTransmissionMode.UseOriginalLocation;
            this.UseGsFontMapFile = false;
        }
    }
}
