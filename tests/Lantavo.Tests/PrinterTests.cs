/*
 * Tests drive the bidi module against the single printer that the printer library exposes to the
 * whole test process. A fixed printer-info XML is deserialized into the server's model. Connection
 * builds an installed printer from it, connects a fresh module and waits for its first change
 * events. Tests then push settings, run functions, reset counters or query print tasks. They check
 * the result either in the live state the module keeps or by reading the printer directly through
 * OnPrinter with a separate wrapper. Because the printer is shared, a test that changes part of it
 * (deck 1) leaves other tests checking a different part.
 */
using System.Text;
using De.Lantavo.Common.Model;
using De.Lantavo.Printer;
using De.Lantavo.Printer.OpenApi;
using Xunit;

namespace Lantavo.Tests;

/// <summary>
/// The Open API bidi module against the stand-in printer library (stubs/LantavoOpenApiPrinter),
/// which is one printer for the whole test process.
/// </summary>
public class PrinterTests
{
    /// <summary>
    /// Upper bound for each WaitFor; with a 50 ms pause between checks, that allows about 1200
    /// checks (60 s / 50 ms) before the test fails.
    /// </summary>
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

    /// <summary>
    /// Printer information as the server keeps it: the stand-in's two roll decks (36 inch with media type 1,
    /// 24 inch with media type 2), the bypass deck, four colorants and two roll sizes.
    /// </summary>
    private const string PrinterInfoXml = """
        <?xml version="1.0" encoding="utf-8"?>
        <LantavoPrinterInfo>
          <PrinterStateInfo>
            <PrinterSpecific>
              <PrinterStatePrinterSpecificOpenApi>
                <Counter>
                  <PreventiveMaintenance>
                    <LantavoOpenApiMaintenanceCounter /><LantavoOpenApiMaintenanceCounter /><LantavoOpenApiMaintenanceCounter />
                    <LantavoOpenApiMaintenanceCounter /><LantavoOpenApiMaintenanceCounter />
                  </PreventiveMaintenance>
                </Counter>
                <Feeder>
                  <Feeder>
                    <LantavoOpenApiFeederInfoEntry><Index>0</Index><Deck>0</Deck></LantavoOpenApiFeederInfoEntry>
                    <LantavoOpenApiFeederInfoEntry><Index>1</Index><Deck>1</Deck></LantavoOpenApiFeederInfoEntry>
                    <LantavoOpenApiFeederInfoEntry><Index>2</Index><Deck>2</Deck></LantavoOpenApiFeederInfoEntry>
                  </Feeder>
                </Feeder>
                <ServerStatus><QueueActive>true</QueueActive><AllowPropagateInfo>true</AllowPropagateInfo></ServerStatus>
              </PrinterStatePrinterSpecificOpenApi>
            </PrinterSpecific>
            <Feeders>
              <LantavoFeeder><Index>0</Index><Name>Bypass</Name><Type>BypassFeeder</Type></LantavoFeeder>
              <LantavoFeeder><Type>RollFeeder</Type>
                <Index>1</Index><Name>Roll 1</Name>
                <LoadedMedia>
                  <MediaSize><PrinterSpecificId>256</PrinterSpecificId><X>914.4</X></MediaSize>
                  <MediaTypeBidi><MediaTypeParameter>1</MediaTypeParameter></MediaTypeBidi>
                  <MediaIdBidi><MediaId>5</MediaId></MediaIdBidi>
                </LoadedMedia>
              </LantavoFeeder>
              <LantavoFeeder><Type>RollFeeder</Type>
                <Index>2</Index><Name>Roll 2</Name>
                <LoadedMedia>
                  <MediaSize><PrinterSpecificId>259</PrinterSpecificId><X>609.6</X></MediaSize>
                  <MediaTypeBidi><MediaTypeParameter>2</MediaTypeParameter></MediaTypeBidi>
                  <MediaIdBidi><MediaId>6</MediaId></MediaIdBidi>
                </LoadedMedia>
              </LantavoFeeder>
            </Feeders>
            <ColorantCartridges>
              <LantavoColorantCartridge><Color><Color>BlackColorant</Color></Color></LantavoColorantCartridge>
              <LantavoColorantCartridge><Color><Color>CyanColorant</Color></Color></LantavoColorantCartridge>
              <LantavoColorantCartridge><Color><Color>MagentaColorant</Color></Color></LantavoColorantCartridge>
              <LantavoColorantCartridge><Color><Color>YellowColorant</Color></Color></LantavoColorantCartridge>
            </ColorantCartridges>
            <WasteCartridges><LantavoWasteCartridge /></WasteCartridges>
            <ExitTray><LantavoExitTray><Index>0</Index><Location>Front</Location></LantavoExitTray></ExitTray>
            <MediaSizes>
              <MediaSizes>
                <LantavoMediaSize><PrinterSpecificId>256</PrinterSpecificId><X>914.4</X></LantavoMediaSize>
                <LantavoMediaSize><PrinterSpecificId>259</PrinterSpecificId><X>609.6</X></LantavoMediaSize>
              </MediaSizes>
            </MediaSizes>
          </PrinterStateInfo>
        </LantavoPrinterInfo>
        """;

    [Fact]
    public void DeserializeMediaInfo_ReadsThePrinterPartsFromXml()
    {
        // No printer is involved here; only the mapping from XML to the model is checked.
        var info = LoadPrinterInfo();

        var state = info.PrinterStateInfo;
        // The roll feeders list Type before Index, so these indexes also show that child order in
        // the XML does not change the values read.
        Assert.Equal(new uint[] { 0, 1, 2 }, state.Feeders.Select(x => x.Index));
        Assert.Equal(LantavoFeederType.BypassFeeder, state.Feeders[0].Type);
        // The media type parameter is kept as a string, so it is compared with "1" and not with a
        // number.
        Assert.Equal("1", state.Feeders[1].LoadedMedia.MediaTypeBidi.MediaTypeParameter);
        Assert.Equal(LantavoColorantColor.YellowColorant, state.ColorantCartridges[3].Color.Color);
        var openApi = state.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
        // The five empty maintenance counter elements still give five list entries.
        Assert.Equal(5, openApi.Counter.PreventiveMaintenance.Count);
        // The nested Feeder list holds its own entries, so entry 2 carries Deck 2 independently of
        // the outer Feeders list.
        Assert.Equal(2u, openApi.Feeder.Feeder[2].Deck);
        Assert.True(openApi.ServerStatus.AllowPropagateInfo);
        // Size ids stay strings, as in the XML.
        Assert.Equal("259", state.MediaSizes.MediaSizes[1].PrinterSpecificId);
    }

    [Fact]
    public void Connect_KeepsTheLiveStateOfThePrinter()
    {
        // Open returns only after the module has raised two change events, so the state below is
        // already filled from the printer.
        using var connection = Connection.Open();
        var state = connection.State;

        Assert.Equal(LantavoBidiState.Success, state.BidiState.State);
        // Product name, serial number, installed flags, ink levels and activities appear nowhere
        // in the XML, so these values can only have come from the printer.
        Assert.Equal("Wide format stand-in", state.ProductInfo.ProductName);
        Assert.Equal("SN000001", state.ProductInfo.SerialNumber);
        Assert.True(state.Feeders[1].Installed.Installed && state.Feeders[2].Installed.Installed);
        Assert.Equal(LantavoFeederType.RollFeeder, state.Feeders[1].Type);
        Assert.All(state.Feeders.Skip(1), x => Assert.Equal(LantavoFeederErrors.None, x.State.Errors));
        // deck 2 holds the roll the server knows (deck 1 is changed by the propagation test)
        Assert.False(state.Feeders[2].State.Warnings.HasFlag(LantavoFeederWarnings.UnknownMedia));
        // the 24 inch deck cannot take the 36 inch roll
        Assert.Contains(2u, state.MediaSizes.MediaSizes[0].ExcludedFeeders);
        // MediaSizes[1] is 609.6 mm (24 inch), which fits deck 1, so deck 1 is not excluded.
        Assert.DoesNotContain(1u, state.MediaSizes.MediaSizes[1].ExcludedFeeders);
        Assert.Equal(80, state.ColorantCartridges[0].Level.Level);
        Assert.Equal(20, state.ColorantCartridges[3].Level.Level);
        Assert.True(state.Feeders.Count > 0 && state.ExitTray[0].Installed.Installed);
        Assert.True(state.State.Activities.HasFlag(LantavoPrinterActivities.Printing));
        Assert.True(state.State.Warnings.HasFlag(LantavoPrinterWarnings.BufferedMediaLoaded));
        Assert.Equal(LantavoPrinterErrors.None, state.State.Errors);
        var openApi = state.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
        Assert.True(openApi.Counter.TotalCounter > 0);
        Assert.True(openApi.Status.ExecuteFunctionAvailable.HasFlag(LantavoOpenApiCapableExecuteFunction.WireCleaning));
        Assert.True(openApi.Status.SpecialFunctionAvailable.HasFlag(LantavoOpenApiSpecialFunction.HighQualityPrint));
        Assert.True(connection.Printer.IsMetric);

        // A fresh copy whose Open API section is removed checks that reading the capabilities
        // still fills the exit tray without that section.
        var withoutOpenApiPart = LoadPrinterInfo().PrinterStateInfo;
        withoutOpenApiPart.PrinterSpecific.PrinterStatePrinterSpecificOpenApi = null;
        // OnPrinter needs a result, so the lambda returns 0.
        OnPrinter((wrapper, handle) => { wrapper.RetrievePrinterCapabilities(handle, withoutOpenApiPart); return 0; });
        Assert.True(withoutOpenApiPart.ExitTray[0].Installed.Installed);
    }

    [Fact]
    public void PropagatePrinterStateInfo_PushesSettingsAndFeedersToThePrinter()
    {
        using var connection = Connection.Open();
        var wanted = LoadPrinterInfo().PrinterStateInfo;
        var setting = wanted.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Setting;
        setting.SecureFileShredding = true;
        setting.HighQualityPrint = true;
        setting.EnvironmentMode = LantavoOpenApiEnvironmentMode.LowTemperature;
        setting.ImageExpansion = true;
        setting.DensityAdjustment = 4;
        // the printer's own 8 positions, decks 1 and 2 moved; the density is written after them
        setting.HorizontalPrintPosition = new List<short>(OnPrinter((wrapper, handle) => wrapper.DoGetPrinterSetting(handle)).print_position) { [1] = 4, [2] = -2 };
        // roll 1 gets the 24 inch roll with media type 2 (slot 4)
        wanted.Feeders[1].Installed.Installed = true;
        // roll is the feeder's own LoadedMedia object, so the assignments below change wanted
        // directly.
        var roll = wanted.Feeders[1].LoadedMedia;
        roll.MediaSize.PrinterSpecificId = "259";
        roll.MediaSize.X = 609.6;
        roll.MediaTypeBidi.MediaTypeParameter = "2";
        roll.MediaIdBidi.MediaId = "6";

        // A single call carries both the settings and the new feeder media to the printer.
        connection.Module.PropagatePrinterStateInfo(connection.Handle, wanted);

        // The settings are read back through a separate wrapper, so the checks do not rest on the
        // module's cached state.
        var printerSetting = OnPrinter((wrapper, handle) => wrapper.DoGetPrinterSetting(handle));
        Assert.True(printerSetting.is_enable_file_shredding);
        // The boolean settings are turned into printer codes: HighQualityPrint becomes this
        // special function and ImageExpansion becomes kImageAreaNoBlank.
        Assert.Equal(CODE_SPECIAL_FUNCTION.kHighQualityPrint, printerSetting.special_function);
        Assert.Equal(OpenApiPrinterSettingEnvironmentSettingValue.LowTemperature, printerSetting.environment_temperature_humidity);
        Assert.Equal(CODE_IMAGE_AREA.kImageAreaNoBlank, printerSetting.expansion_image_area);
        Assert.Equal(4, printerSetting.density_adjust);
        // The slice [1..3] takes positions 1 and 2, the two decks moved above.
        Assert.Equal(new short[] { 4, -2 }, printerSetting.print_position[1..3]);
        // the printer now reports the new roll in deck 1, as the server set it
        var feeder = connection.State.Feeders[1];
        Assert.Equal("2", feeder.LoadedMedia.MediaTypeBidi.MediaTypeParameter);
        Assert.False(feeder.State.Warnings.HasFlag(LantavoFeederWarnings.UnknownMedia));
        // Compared to three decimal places, since the width is a double.
        Assert.Equal(609.6, connection.State.Feeders[1].LoadedMedia.MediaSize.X, 3);
    }

    [Fact]
    public void ExecuteHostPrinterFunction_RunsPowerFunctionsAndCleansTheWireWhenItIsDue()
    {
        using var connection = Connection.Open();
        var state = connection.State;

        // Each power function is followed by a wait, so the wake call starts from a printer that
        // really sleeps.
        connection.Module.ExecuteHostPrinterFunction(connection.Handle, LantavoOpenApiExecuteFunction.EnexColdsleep, 0);
        // state is the module's live object that polling updates, so each pass of WaitFor sees
        // fresh values.
        connection.WaitFor(() => state.State.Activities.HasFlag(LantavoPrinterActivities.Sleeping));
        connection.Module.ExecuteHostPrinterFunction(connection.Handle, LantavoOpenApiExecuteFunction.EnexGoodless, 0);
        connection.WaitFor(() => !state.State.Activities.HasFlag(LantavoPrinterActivities.Sleeping));

        var openApi = state.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
        // With the last cleaning at count 0 and an interval of 100, propagating the live state
        // lets the module clean the wire. Afterwards it stores the current total counter as the
        // count of the last cleaning.
        openApi.Setting.DoWireCleaningInterval = true;
        openApi.Setting.WireCleaningInterval = 100;
        openApi.Status.LastWireCleaningTotalCounter = 0;
        connection.Module.PropagatePrinterStateInfo(connection.Handle, state);
        // Checked without waiting, so the cleaning and the stored count happen within the
        // propagation call.
        Assert.Equal(openApi.Counter.TotalCounter, openApi.Status.LastWireCleaningTotalCounter);
    }

    [Fact]
    public void Connect_StartsTheTimerThatCleansTheWireWhenItIsDue()
    {
        // The server's state holds the printer's own count and lets nothing be propagated, so the poll
        // thread sees no new count and never checks the interval: only the timer can clean the wire.
        using var connection = Connection.Open(state =>
        {
            // prepare runs before Connect, so this copies the printer's own state, including its
            // counter, into the server state that the module starts from.
            OnPrinter((wrapper, handle) => { wrapper.RetrievePrinterState(handle, state); return state; });
            var openApi = state.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
            openApi.ServerStatus.AllowPropagateInfo = false;
            // Cleaning is the only function marked available, so the wire cleaning is allowed.
            openApi.Status.ExecuteFunctionAvailable = LantavoOpenApiCapableExecuteFunction.WireCleaning;
            openApi.Setting.DoWireCleaningInterval = true;
            openApi.Setting.WireCleaningInterval = 100;
            openApi.Status.LastWireCleaningTotalCounter = 0;
        });

        var openApi = connection.State.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
        // The timer acts on its own thread, so the result is polled rather than asserted at once.
        connection.WaitFor(() => openApi.Status.LastWireCleaningTotalCounter == openApi.Counter.TotalCounter);
    }

    [Fact]
    public void ResetCounter_SetsThePrinterCounters()
    {
        using var connection = Connection.Open();
        // The counters to write: a total of 777, A at 0, B at 3 and five maintenance counters.
        var counters = new LantavoOpenApiCounters { TotalCounter = 777 };
        counters.CounterA.Value = 0;
        counters.CounterB.Value = 3;
        // Five maintenance entries with values 0 to 4, the same count as the printer info's
        // maintenance counters.
        for (var i = 0; i < 5; i++)
        {
            counters.PreventiveMaintenance.Add(new LantavoOpenApiMaintenanceCounter { Value = (uint)i });
        }

        // ResetCounter writes to the printer; the new values reach the live state only through
        // polling.
        connection.Module.ResetCounter(connection.Handle, counters);

        var counter = connection.State.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Counter;
        // Once the total has arrived, the other counters below are checked without further
        // waiting.
        connection.WaitFor(() => counter.TotalCounter == 777);
        Assert.Equal(0u, counter.CounterA.Value);
        Assert.Equal(3u, counter.CounterB.Value);
        Assert.Equal(new uint[] { 0, 1, 2, 3, 4 }, counter.PreventiveMaintenance.Select(x => x.Value));
    }

    [Fact]
    public void GetPrintTaskStateInfo_AndCancelPrintTask_FollowThePrintedPage()
    {
        using var connection = Connection.Open();
        var status = connection.State.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Status;
        // CodePageId names the page the printer is printing; polling may not have reported one
        // yet.
        connection.WaitFor(() => !string.IsNullOrEmpty(status.CodePageId));
        // The print task is identified by that page id.
        var task = new LantavoGraphicsCorePrintTaskId { Id = status.CodePageId };

        Assert.Equal(LantavoPrinterJobStatusType.Processing, connection.Module.GetPrintTaskStateInfo(connection.Handle, task).Status);
        connection.Module.CancelPrintTask(connection.Handle, task);

        // Checked right after the cancel call, with no wait.
        Assert.Equal(LantavoPrinterJobStatusType.Aborted, connection.Module.GetPrintTaskStateInfo(connection.Handle, task).Status);
        // Waits until the printer reports a different page, which shows the cancel reached the
        // printer.
        connection.WaitFor(() => status.CodePageId != task.Id);
        // a page the printer does not know counts as still printing; an id that is no Guid is refused
        var unknown = new LantavoGraphicsCorePrintTaskId { Id = Guid.NewGuid().ToString("N") };
        // The "N" format gives 32 hex digits without hyphens, which is still accepted as a Guid.
        Assert.Equal(LantavoPrinterJobStatusType.ProcessedAndPrinting, connection.Module.GetPrintTaskStateInfo(connection.Handle, unknown).Status);
        Assert.Throws<ArgumentException>(() => connection.Module.GetPrintTaskStateInfo(connection.Handle, new LantavoGraphicsCorePrintTaskId { Id = "page 7" }));
    }

    private static LantavoPrinterInfo LoadPrinterInfo()
    {
        // The XML declares utf-8, so the bytes are encoded to match.
        using var stream = new MemoryStream(Encoding.UTF8.GetBytes(PrinterInfoXml));
        // Each call deserializes a fresh copy, so a test can change the returned model without
        // affecting any other test.
        return new LantavoPrinterInfoManager().DeserializeMediaInfo(stream);
    }

    /// <summary>
    /// Reads from the stand-in printer through a wrapper of its own.
    /// </summary>
    private static T OnPrinter<T>(Func<LantavoOpenApiWrapper, UIntPtr, T> read)
    {
        // A new wrapper for each call keeps these reads apart from the module's own connection.
        var wrapper = new LantavoOpenApiWrapper();
        // The library must be loaded before a printer can be opened.
        wrapper.LoadOpenApi();
        var handle = wrapper.OpenPrinter(Guid.Empty);
        try
        {
            return read(wrapper, handle);
        }
        finally
        {
            // The handle is closed even if read throws, so read must not return anything that
            // still needs the open handle.
            wrapper.ClosePrinter(handle);
        }
    }

    /// <summary>
    /// An installed printer from <see cref="PrinterInfoXml"/> (as prepare leaves it), connected to a new bidi module; open
    /// once the module has read the printer and polled its status.
    /// </summary>
    private sealed class Connection : IDisposable
    {
        /// <summary>
        /// Counts BidiChanged events. They are raised outside the test thread, so the count is
        /// written with Interlocked and read with Volatile.
        /// </summary>
        private int _changes;

        public LantavoBidiModule Module { get; } = new LantavoBidiModule();
        public LantavoInstalledPrinter Printer { get; private set; }
        public ILantavoBidiHandle Handle { get; private set; }
        /// <summary>
        /// State is the same object the module updates, so reading it always shows the latest
        /// polled values.
        /// </summary>
        public LantavoPrinterStateInfo State => Printer.PrinterStateInfo;

        public static Connection Open(Action<LantavoPrinterStateInfo> prepare = null)
        {
            var connection = new Connection();
            // Media type 1 maps to slot 3 and type 2 to slot 4; the propagation test's "slot 4"
            // relies on this mapping.
            var slots = new LantavoMediaTypeSlots();
            slots.Entry.Add(new LantavoMediaTypeSlot { MediaType = 1, Slot = 3 });
            slots.Entry.Add(new LantavoMediaTypeSlot { MediaType = 2, Slot = 4 });
            connection.Printer = new LantavoInstalledPrinter { Id = 1, DisplayName = "Stand-in", MediaTypeSlots = slots, PrinterStateInfo = LoadPrinterInfo().PrinterStateInfo };
            // prepare edits the state before Connect, so the module starts from the changed state.
            prepare?.Invoke(connection.Printer.PrinterStateInfo);
            // The handler is attached before Connect so that the first events are not missed.
            connection.Module.BidiChanged += (sender, e) => Interlocked.Increment(ref connection._changes);
            connection.Handle = connection.Module.Connect(connection.Printer);
            Assert.NotNull(connection.Handle);
            // The two events mark the module's first read of the printer and its first status
            // poll.
            connection.WaitFor(() => Volatile.Read(ref connection._changes) >= 2);
            return connection;
        }

        public void WaitFor(Func<bool> condition)
        {
            // The deadline is fixed once, so the whole wait is bounded by Timeout however often
            // the condition is checked.
            var end = DateTime.UtcNow + Timeout;
            while (!condition())
            {
                // A late state fails the test through an assertion with a readable message.
                Assert.True(DateTime.UtcNow < end, "The printer state did not change in time.");
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            // The connection is closed before the module is disposed.
            Module.Close(Handle);
            Module.Dispose();
        }
    }
}
