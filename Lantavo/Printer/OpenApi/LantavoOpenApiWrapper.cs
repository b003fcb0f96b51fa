/*
 * Wraps the printer's native Open API library behind managed methods that each take a printer
 * handle from OpenPrinter. Every native call goes through Call, which first checks that the
 * library is loaded and the handle is non-zero, then turns a non-zero result into an
 * InvalidOperationException. Fixed-size blocks are copied to and from unmanaged memory by GetBlock
 * and SetBlock and handed to the LantavoOpenApiStructsTranslator functions. The Retrieve* methods
 * catch these errors and record Success or Failure in the state info. Status callbacks from the
 * native side are routed through a handle-keyed dictionary to the AutoResetEvent that
 * StatusChangedEvent returned for that handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using static De.Lantavo.Printer.OpenApi.LantavoOpenApiStructsTranslator;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Wrapper around the printer's native Open API library: loads it, marshals the Dorrelor* blocks
    /// to and from it and hands each block to the matching function of
    /// <see cref="LantavoOpenApiStructsTranslator"/>. Failing calls throw
    /// <see cref="InvalidOperationException"/>; the Retrieve* calls record the result in
    /// LantavoPrinterStateInfo.BidiState instead.
    /// </summary>
    internal class LantavoOpenApiWrapper
    {
        #region Native Open API

        /// <summary>
        /// Name of the native Open API library (libDorrelorOpenApi.so, DorrelorOpenApi.dll).
        /// </summary>
        private const string OpenApiLibrary = "DorrelorOpenApi";

        /// <summary>
        /// The native library calls this delegate with the cdecl convention and passes the handle
        /// of the printer whose status changed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void StatusChangedCallback(UIntPtr handle);

        private delegate int GetBlockFunction(UIntPtr handle, IntPtr block, uint size);

        /// <summary>
        /// Every entry point returns an int status where 0 means success; Call and ExecutePowerSave
        /// rely on that.
        /// </summary>
        private static class NativeMethods
        {
            [DllImport(OpenApiLibrary)] internal static extern int WOpenPrinter(ref Guid printerId, out UIntPtr handle);
            [DllImport(OpenApiLibrary)] internal static extern int WClosePrinter(UIntPtr handle);
            [DllImport(OpenApiLibrary)] internal static extern int WRegisterStatusCallback(UIntPtr handle, StatusChangedCallback callback);
            [DllImport(OpenApiLibrary)] internal static extern int WGetSystemInfo(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPrinterInfo(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPrinterCapability(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPrinterSetting(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetMediaQualityControlSetting(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPrinterStatus(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPaperDeckCapability(UIntPtr handle, int deck, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetFolderInfo(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetFolderStatus(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetFolderProgramInfo(UIntPtr handle, uint program, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPageCount(UIntPtr handle, out uint count);
            [DllImport(OpenApiLibrary)] internal static extern int WGetPageStatus(UIntPtr handle, ref Guid pageId, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WDeletePage(UIntPtr handle, ref Guid pageId);
            [DllImport(OpenApiLibrary)] internal static extern int WResumePrint(UIntPtr handle);
            [DllImport(OpenApiLibrary)] internal static extern int WSuspendPrint(UIntPtr handle);
            [DllImport(OpenApiLibrary)] internal static extern int WSetFolderOnline(UIntPtr handle, int isReconnect);
            [DllImport(OpenApiLibrary)] internal static extern int WSetFolderOffline(UIntPtr handle);
            [DllImport(OpenApiLibrary)] internal static extern int WTrimSheet(UIntPtr handle, int deck, ushort length);
            [DllImport(OpenApiLibrary)] internal static extern int WSetPrinterSetting(UIntPtr handle, uint type, int value1, int value2);
            [DllImport(OpenApiLibrary)] internal static extern int WExecutePrinterFunction(UIntPtr handle, uint type, int value);
            [DllImport(OpenApiLibrary)] internal static extern int WSetPaperDeck(UIntPtr handle, int deck, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WSetAllPaperDeck(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WSetMediaQualityControlSetting(UIntPtr handle, IntPtr block, uint size);
            [DllImport(OpenApiLibrary)] internal static extern int WSetCounter(UIntPtr handle, IntPtr block, uint size);
        }

        /// <summary>
        /// Error the native library returns while the printer is busy with another request.
        /// </summary>
        private const int ErrorBusy = 5;

        #endregion

        /// <summary>
        /// IntPtr.Zero means the library is not loaded. CheckLoaded tests this value before every
        /// native call, so calls fail with InvalidOperationException until LoadOpenApi succeeds.
        /// </summary>
        private IntPtr _library;
        /// <summary>
        /// Maps each open printer handle to the event its status callback sets. It is locked on
        /// every access because ClosePrinter, StatusChangedEvent and the native callback can reach
        /// it from different threads.
        /// </summary>
        private readonly Dictionary<UIntPtr, AutoResetEvent> _statusChangedEvents = new Dictionary<UIntPtr, AutoResetEvent>();
        private readonly StatusChangedCallback _statusChangedCallback;

        /// <summary>
        /// Builds the callback delegate once, so every registration passes the same instance that
        /// the field keeps reachable.
        /// </summary>
        public LantavoOpenApiWrapper()
        {
            // The delegate is kept in a field: the native library calls it as long as a printer is open.
            _statusChangedCallback = OnStatusChanged;
            // Starts with an empty slot table so that RetrievePrinterState and the feeder setters
            // have a value to pass to the translator until a caller assigns the connected
            // printer's slots.
            MediaTypeSlots = LantavoMediaTypeSlots.EmptyValidInstance();
        }

        /// <summary>
        /// Gets or sets the media type slots of the connected printer, used to translate the media
        /// type of a feeder to the printer's media adjustment slot.
        /// </summary>
        public LantavoMediaTypeSlots MediaTypeSlots { get; set; }

        #region Library and printer handles

        /// <summary>
        /// Loading is skipped while a library is already held, so repeated calls are harmless.
        /// </summary>
        public void LoadOpenApi()
        {
            // The library is searched relative to this assembly. On failure _library stays zero,
            // and every later Call throws instead of reaching the native code.
            if (_library == IntPtr.Zero && !NativeLibrary.TryLoad(OpenApiLibrary, typeof(LantavoOpenApiWrapper).Assembly, null, out _library))
            {
                LantavoTracer.TraceError("The Open API library {0} could not be loaded.", OpenApiLibrary);
            }
        }

        /// <summary>
        /// Resetting the field to zero lets a later LoadOpenApi load the library again and makes
        /// CheckLoaded reject calls in between.
        /// </summary>
        public void UnloadOpenApi()
        {
            if (_library != IntPtr.Zero)
            {
                NativeLibrary.Free(_library);
                _library = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Opens the printer; returns <see cref="UIntPtr.Zero"/> if the Open API is not loaded or
        /// cannot open it.
        /// </summary>
        public UIntPtr OpenPrinter(Guid printerId)
        {
            // Unlike the other methods, this one reports failure by returning zero instead of
            // throwing. A zero handle passed on later is then rejected by CheckLoaded with an
            // ArgumentException.
            if (_library == IntPtr.Zero)
            {
                LantavoTracer.TraceError(LantavoOpenApiResources.OpenApiNotLoaded);
                return UIntPtr.Zero;
            }
            var result = NativeMethods.WOpenPrinter(ref printerId, out var handle);
            if (result != 0)
            {
                LantavoTracer.TraceError("WOpenPrinter failed with error {0}.", result);
                return UIntPtr.Zero;
            }
            return handle;
        }

        /// <summary>
        /// The event entry is removed before the native close, so a callback arriving during or
        /// after the close finds nothing to set. The entry is removed even when WClosePrinter then
        /// fails and throws.
        /// </summary>
        public void ClosePrinter(UIntPtr handle)
        {
            lock (_statusChangedEvents)
            {
                _statusChangedEvents.Remove(handle);
            }
            Call(handle, "WClosePrinter", () => NativeMethods.WClosePrinter(handle));
        }

        /// <summary>
        /// Returns the event that is set whenever the printer reports a new status.
        /// </summary>
        public AutoResetEvent StatusChangedEvent(UIntPtr handle)
        {
            // Each call creates a new event and replaces any earlier one stored for the same
            // handle, so only the most recently returned event is signalled.
            var statusChangedEvent = new AutoResetEvent(false);
            lock (_statusChangedEvents)
            {
                // The entry is stored before the callback is registered, so a status change
                // reported right after registration already finds its event.
                _statusChangedEvents[handle] = statusChangedEvent;
            }
            Call(handle, "WRegisterStatusCallback", () => NativeMethods.WRegisterStatusCallback(handle, _statusChangedCallback));
            return statusChangedEvent;
        }

        /// <summary>
        /// Runs on whatever thread the native library uses. A handle without an entry, because it
        /// was closed or never registered, is ignored.
        /// </summary>
        private void OnStatusChanged(UIntPtr handle)
        {
            try
            {
                lock (_statusChangedEvents)
                {
                    if (_statusChangedEvents.TryGetValue(handle, out var statusChangedEvent))
                    {
                        statusChangedEvent.Set();
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                // the poll thread of this handle has ended
            }
        }

        #endregion

        #region Retrieve into the printer state

        /// <summary>
        /// Each Retrieve* method overwrites BidiState.State. After several calls in a row, the
        /// state shows only the outcome of the last one.
        /// </summary>
        public void RetrieveSystemInfo(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            Retrieve(stateInfo, "system info", () => SystemVersionToPrinterStateInfo(GetBlock<DorrelorSystemInfo>(handle, "WGetSystemInfo", NativeMethods.WGetSystemInfo), stateInfo));
        }

        public void RetrievePrinterInfo(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            Retrieve(stateInfo, "printer info", () => PrinterInfoToPrinterStateInfo(GetBlock<DorrelorPrinterInfo>(handle, "WGetPrinterInfo", NativeMethods.WGetPrinterInfo), stateInfo));
        }

        public void RetrievePrinterCapabilities(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            Retrieve(stateInfo, "printer capabilities", () => PrinterCapabilitiesToPrinterStateInfo(GetBlock<DorrelorPrinterCapability>(handle, "WGetPrinterCapability", NativeMethods.WGetPrinterCapability), stateInfo));
        }

        public void RetrievePrinterSetting(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            Retrieve(stateInfo, "printer setting", () => PrinterSettingToPrinterStateInfo(DoGetPrinterSetting(handle), stateInfo));
        }

        public void RetrieveMediaQualityControlSetting(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            // Unlike its neighbours, the translated setting is written into the Open API
            // printer-specific Setting object rather than into the state info as a whole.
            Retrieve(stateInfo, "media quality control setting", () => MediaQualityControlSettingToPrinterStateInfo(DoGetMediaQualityControlSetting(handle), stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Setting));
        }

        public void RetrievePrinterState(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            Retrieve(stateInfo, "printer status", () => PrinterStatusToPrinterStateInfo(GetBlock<DorrelorPrinterStatus>(handle, "WGetPrinterStatus", NativeMethods.WGetPrinterStatus), stateInfo, MediaTypeSlots));
        }

        public void RetrieveFolderState(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            // Both translations use the same folder status block, so the printer is queried only
            // once.
            Retrieve(stateInfo, "folder status", () =>
            {
                var folderStatus = GetBlock<DorrelorFolderStatus>(handle, "WGetFolderStatus", NativeMethods.WGetFolderStatus);
                FolderStatusToFolder(folderStatus, stateInfo.Folder);
                FolderStatusToPrinterSpecific(folderStatus, stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi);
            });
        }

        /// <summary>
        /// Reads the folder and the folding programs it stores.
        /// </summary>
        public void RetrieveFolderInfo(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            Retrieve(stateInfo, "folder info", () =>
            {
                var folderInfo = GetBlock<DorrelorFolderInfo>(handle, "WGetFolderInfo", NativeMethods.WGetFolderInfo);
                FolderInfoToFolder(folderInfo, stateInfo.Folder, stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi);
                var programs = new List<LantavoOpenApiFolderProgramInfoEntry>();
                // One native query is made per folding program reported by the folder info, with
                // indices 0 to number_of_folding_program - 1. A count of zero leaves an empty
                // program list.
                for (uint i = 0; i < folderInfo.number_of_folding_program; i++)
                {
                    // The lambda captures the loop variable i. This is safe because GetBlock
                    // invokes it right away, before the loop advances.
                    programs.Add(FolderProgramInfoToFolderProgramInfoEntry(GetBlock<DorrelorFolderProgramInfo>(handle, "WGetFolderProgramInfo", (h, b, s) => NativeMethods.WGetFolderProgramInfo(h, i, b, s))));
                }
                // The list is assigned only after every program has been read. If any read fails,
                // the exception leaves Retrieve and Programs keeps its previous value.
                stateInfo.Folder.Info.Programs = programs;
            });
        }

        /// <summary>
        /// Reads the paper widths the feeder's deck takes into the printer-specific feeder entry
        /// and filters the media sizes of the feeder by them.
        /// </summary>
        public void RetrieveFeederMediaSizes(UIntPtr handle, LantavoFeeder feeder, LantavoMediaSizeList mediaSizes, LantavoPrinterStatePrinterSpecificOpenApi printerSpecific)
        {
            // Errors are only traced here. Unlike the Retrieve* methods, this method does not
            // touch BidiState.
            try
            {
                var deck = DeckCode(feeder);
                var capability = GetBlock<DorrelorPrinterPaperDeckCapability>(handle, "WGetPaperDeckCapability", (h, b, s) => NativeMethods.WGetPaperDeckCapability(h, (int)deck, b, s));
                // Entries are matched by feeder index. An existing entry is updated in place, so
                // repeated calls do not add duplicates.
                var entry = printerSpecific.Feeder.Feeder.FirstOrDefault(x => x.Index == feeder.Index);
                if (entry == null)
                {
                    entry = new LantavoOpenApiFeederInfoEntry { Index = feeder.Index, Deck = (uint)deck };
                    printerSpecific.Feeder.Feeder.Add(entry);
                }
                // Only the first valid_count widths are taken. For example, valid_count 3 keeps
                // paper_width[0..2] and ignores the rest of the fixed array.
                entry.ActiveWidthCodes = capability.paper_width.Take((int)capability.valid_count).Select(x => (uint)x).ToList();
                FilterMediaSizes(feeder, mediaSizes, entry.ActiveWidthCodes);
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Reading the media sizes of feeder {0} failed: {1}", feeder.Index, exception.Message);
            }
            catch (ArgumentException exception)
            {
                LantavoTracer.TraceError("Reading the media sizes of feeder {0} failed: {1}", feeder.Index, exception.Message);
            }
        }

        /// <summary>
        /// Reads how many pages the printer holds; pages waiting in the printer while it is idle
        /// show as the warning BufferedMediaLoaded.
        /// </summary>
        public void GetPageCount(UIntPtr handle, LantavoPrinterStateInfo stateInfo)
        {
            // A failed query only traces the error and leaves the BufferedMediaLoaded flag as it
            // was.
            try
            {
                uint count = 0;
                // The native function writes count through the lambda's closure, so the local
                // holds the page count once Call returns.
                Call(handle, "WGetPageCount", () => NativeMethods.WGetPageCount(handle, out count));
                if (count > 0)
                {
                    stateInfo.State.Warnings |= LantavoPrinterWarnings.BufferedMediaLoaded;
                }
                else
                {
                    stateInfo.State.Warnings &= ~LantavoPrinterWarnings.BufferedMediaLoaded;
                }
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Reading the page count failed: {0}", exception.Message);
            }
        }

        /// <summary>
        /// Only InvalidOperationException and ArgumentException are mapped to Failure. Both are
        /// raised by CheckLoaded and Call for an unloaded library, a zero handle or a native error.
        /// Any other exception propagates and leaves BidiState unchanged.
        /// </summary>
        private static void Retrieve(LantavoPrinterStateInfo stateInfo, string what, Action retrieve)
        {
            try
            {
                retrieve();
                // Success is set only after the whole retrieve action, including every
                // translation, has finished without throwing.
                stateInfo.BidiState.State = LantavoBidiState.Success;
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Reading the {0} failed: {1}", what, exception.Message);
                stateInfo.BidiState.State = LantavoBidiState.Failure;
            }
            catch (ArgumentException exception)
            {
                LantavoTracer.TraceError("Reading the {0} failed: {1}", what, exception.Message);
                stateInfo.BidiState.State = LantavoBidiState.Failure;
            }
        }

        #endregion

        #region Blocks and pages

        /// <summary>
        /// These Do* methods throw on failure instead of recording it, so callers must handle
        /// InvalidOperationException and ArgumentException themselves.
        /// </summary>
        public DorrelorPrinterSetting DoGetPrinterSetting(UIntPtr handle)
        {
            return GetBlock<DorrelorPrinterSetting>(handle, "WGetPrinterSetting", NativeMethods.WGetPrinterSetting);
        }

        public DorrelorPrinterMediaQualityControlSetting DoGetMediaQualityControlSetting(UIntPtr handle)
        {
            return GetBlock<DorrelorPrinterMediaQualityControlSetting>(handle, "WGetMediaQualityControlSetting", NativeMethods.WGetMediaQualityControlSetting);
        }

        public DorrelorPrinterPageStatus DoGetPageStatus(UIntPtr handle, Guid pageId)
        {
            // pageId is a by-value copy captured by the lambda and passed by ref, so the native
            // call cannot change the caller's Guid.
            return GetBlock<DorrelorPrinterPageStatus>(handle, "WGetPageStatus", (h, b, s) => NativeMethods.WGetPageStatus(h, ref pageId, b, s));
        }

        public void DoDeletePage(UIntPtr handle, Guid pageId)
        {
            Call(handle, "WDeletePage", () => NativeMethods.WDeletePage(handle, ref pageId));
        }

        public void DoResumePrint(UIntPtr handle)
        {
            Call(handle, "WResumePrint", () => NativeMethods.WResumePrint(handle));
        }

        public void DoSuspendPrint(UIntPtr handle)
        {
            Call(handle, "WSuspendPrint", () => NativeMethods.WSuspendPrint(handle));
        }

        public void DoSetFolderOnline(UIntPtr handle, bool isReconnect)
        {
            Call(handle, "WSetFolderOnline", () => NativeMethods.WSetFolderOnline(handle, isReconnect ? 1 : 0));
        }

        public void DoSetFolderOffline(UIntPtr handle)
        {
            Call(handle, "WSetFolderOffline", () => NativeMethods.WSetFolderOffline(handle));
        }

        public void DoSetCounter(UIntPtr handle, DorrelorPrinterCounterSetting counterSetting)
        {
            SetBlock(handle, "WSetCounter", counterSetting, NativeMethods.WSetCounter);
        }

        public void DoTrimSheet(UIntPtr handle, CODE_DECK deck, ushort length)
        {
            Call(handle, "WTrimSheet", () => NativeMethods.WTrimSheet(handle, (int)deck, length));
        }

        public void SetFeederState(UIntPtr handle, LantavoFeeder feeder, short maximumSlotNumber)
        {
            var deck = DeckCode(feeder);
            SetBlock(handle, "WSetPaperDeck", DeckSetting(feeder, MediaTypeSlots, maximumSlotNumber), (h, b, s) => NativeMethods.WSetPaperDeck(h, (int)deck, b, s));
        }

        /// <summary>
        /// Sets the given feeders in one call; the decks of the other feeders stay as they are.
        /// </summary>
        public void SetFeederStateForAllFeeders(UIntPtr handle, IEnumerable<LantavoFeeder> feeders, short maximumSlotNumber)
        {
            // The array length is fixed at 8 to fill the fixed-size block. DeckCode must return a
            // value from 0 to 7, or the indexing below throws IndexOutOfRangeException.
            var allDeckSetting = new DorrelorPrinterAllDeckSetting { deck_setting = new DorrelorPrinterPaperDeckSetting[8] };
            foreach (var feeder in feeders)
            {
                // Slots of decks not named in feeders keep the default, zero-filled setting
                // struct. If two feeders map to the same deck, the later one wins.
                allDeckSetting.deck_setting[(int)DeckCode(feeder)] = DeckSetting(feeder, MediaTypeSlots, maximumSlotNumber);
            }
            // The size is set after the array is filled; it equals Marshal.SizeOf of the whole
            // block, which SetBlock also passes as the size argument.
            allDeckSetting.struct_size = (uint)Marshal.SizeOf(allDeckSetting);
            SetBlock(handle, "WSetAllPaperDeck", allDeckSetting, NativeMethods.WSetAllPaperDeck);
        }

        public void SetMediaQualityControlSetting(UIntPtr handle, LantavoOpenApiSetting setting)
        {
            SetBlock(handle, "WSetMediaQualityControlSetting", MediaQualityControlSettingFromPrinterSpecific(setting), NativeMethods.WSetMediaQualityControlSetting);
        }

        /// <summary>
        /// Allocates an unmanaged buffer of the struct's marshalled size, lets the native function
        /// fill it, and copies it back into a managed T. The buffer is freed in the finally block
        /// even when Call throws, and the copy happens only after a successful call.
        /// </summary>
        private T GetBlock<T>(UIntPtr handle, string function, GetBlockFunction get) where T : struct
        {
            var size = Marshal.SizeOf<T>();
            var block = Marshal.AllocHGlobal(size);
            try
            {
                Call(handle, function, () => get(handle, block, (uint)size));
                return Marshal.PtrToStructure<T>(block);
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }

        /// <summary>
        /// The struct is marshalled into a freshly allocated buffer. Passing false to
        /// StructureToPtr is right because the buffer holds no earlier structure to release.
        /// </summary>
        private void SetBlock<T>(UIntPtr handle, string function, T value, GetBlockFunction set) where T : struct
        {
            var size = Marshal.SizeOf<T>();
            var block = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(value, block, false);
                Call(handle, function, () => set(handle, block, (uint)size));
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }

        #endregion

        #region Printer settings

        public void SetEnvironmentSetting(UIntPtr handle, OpenApiPrinterSettingEnvironmentSettingValue value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.EnvironmentSetting, (int)value);
        }

        /// <summary>
        /// The color argument is itself the setting type, so one native setting call carries the
        /// left and right head joint values as value1 and value2.
        /// </summary>
        public void SetAdjustHeadJoint(UIntPtr handle, OpenApiPrinterSettingType color, short left, short right)
        {
            SetPrinterSetting(handle, color, left, right);
        }

        public void SetSpecialFunction(UIntPtr handle, CODE_SPECIAL_FUNCTION value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.SpecialFunction, (int)value);
        }

        public void SetPrintImageAreaExpansion(UIntPtr handle, CODE_IMAGE_AREA value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.PrintImageAreaExpansion, (int)value);
        }

        public void SetSecureFileShredding(UIntPtr handle, bool value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.SecureFileShredding, value ? 1 : 0);
        }

        public void SetFolderEmergencyStop(UIntPtr handle, bool value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.FolderEmergencyStop, value ? 1 : 0);
        }

        public void SetStopAfterShortPaper(UIntPtr handle, bool value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.StopAfterShortPaper, value ? 1 : 0);
        }

        public void SetMediaQualityControl(UIntPtr handle, bool value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.MediaQualityControl, value ? 1 : 0);
        }

        /// <summary>
        /// Sets the horizontal print start position of a deck.
        /// </summary>
        public void SetPrintPosition(UIntPtr handle, short deck, short position)
        {
            // The deck number goes in value1 and the position in value2 of the same setting call.
            SetPrinterSetting(handle, OpenApiPrinterSettingType.HorizontalStartPosition, deck, position);
        }

        public void SetDensityAdjust(UIntPtr handle, ushort value)
        {
            SetPrinterSetting(handle, OpenApiPrinterSettingType.DensityAdjust, value);
        }

        /// <summary>
        /// Activates or deactivates the folder and the stacker (the printer's peripheral setting).
        /// </summary>
        public void SetPeripheralActivation(UIntPtr handle, bool folderActive, bool stackerActive)
        {
            // Flags are combined with OR. For example, both true gives Folder | Stacker, and both
            // false gives kPeripheral_None.
            var peripheral = (folderActive ? CODE_PERIPHERAL_UNIT.kPeripheral_Folder : CODE_PERIPHERAL_UNIT.kPeripheral_None) |
                (stackerActive ? CODE_PERIPHERAL_UNIT.kPeripheral_Stacker : CODE_PERIPHERAL_UNIT.kPeripheral_None);
            SetPrinterSetting(handle, OpenApiPrinterSettingType.PeripheralSetting, (int)peripheral);
        }

        /// <summary>
        /// Single-value settings leave value2 at 0. The setting type is appended to the function
        /// name so an error message shows which setting failed.
        /// </summary>
        private void SetPrinterSetting(UIntPtr handle, OpenApiPrinterSettingType type, int value1, int value2 = 0)
        {
            Call(handle, "WSetPrinterSetting " + type, () => NativeMethods.WSetPrinterSetting(handle, (uint)type, value1, value2));
        }

        #endregion

        #region Printer functions

        public void ExecuteAlignment(UIntPtr handle, OpenApiExecutePrinterFunctionAlignmentValue value)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.Alignment, (int)value);
        }

        public void ExecuteAutoFocusAdjustment(UIntPtr handle, OpenApiExecutePrinterFunctionAutoFocusColor color)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.AutoFocusAdjustment, (int)color);
        }

        public void ExecuteClearStackerFull(UIntPtr handle)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.ClearStackerFull, 0);
        }

        public void ExecuteClearStopAfterShortPaper(UIntPtr handle)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.ClearStopAfterShortPaper, 0);
        }

        public void ExecutePrinterCleaning(UIntPtr handle, OpenApiExecutePrinterFunctionPrinterCleaningValue value)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.PrinterCleaning, (int)value);
        }

        public void ExecuteTonerRecovery(UIntPtr handle)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.TonerRecovery, 0);
        }

        public void ExecuteTonerSetup(UIntPtr handle)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.TonerSetup, 0);
        }

        public void ExecuteTonerSupply(UIntPtr handle)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.TonerSupply, 0);
        }

        public void ExecuteWasteBottleChanged(UIntPtr handle)
        {
            Execute(handle, OpenApiExecutePrinterFunctionType.ClearWasteBottleFull, 0);
        }

        /// <summary>
        /// Runs a power saving function; while the printer answers busy the call is repeated up to
        /// <paramref name="retries"/> times, <paramref name="retryDelay"/> ms apart.
        /// </summary>
        /// <returns>true if the printer accepted the function.</returns>
        public bool ExecutePowerSave(UIntPtr handle, OpenApiExecutePrinterFunctionPowerSavingValue value, int retries, int retryDelay)
        {
            // This check still throws for an unloaded library or a zero handle; only native errors
            // are returned as false.
            CheckLoaded(handle);
            // The loop runs retries + 1 times. For example, retries 2 and a busy printer give
            // three calls and three sleeps, and the method then returns false.
            for (var attempt = 0; attempt <= retries; attempt++)
            {
                var result = NativeMethods.WExecutePrinterFunction(handle, (uint)OpenApiExecutePrinterFunctionType.PowerSaving, (int)value);
                // Any result other than busy ends the loop at once: 0 returns true, and any other
                // error is traced and returns false.
                if (result != ErrorBusy)
                {
                    if (result != 0)
                    {
                        LantavoTracer.TraceError("Power saving {0} failed with error {1}.", value, result);
                    }
                    return result == 0;
                }
                // The delay also follows the last busy attempt, before the method gives up.
                Thread.Sleep(retryDelay);
            }
            return false;
        }

        private void Execute(UIntPtr handle, OpenApiExecutePrinterFunctionType type, int value)
        {
            Call(handle, "WExecutePrinterFunction " + type, () => NativeMethods.WExecutePrinterFunction(handle, (uint)type, value));
        }

        #endregion

        private void CheckLoaded(UIntPtr handle)
        {
            // The library check comes first, so an unloaded library reports
            // InvalidOperationException even when the handle is also zero.
            if (_library == IntPtr.Zero)
            {
                throw new InvalidOperationException(LantavoOpenApiResources.OpenApiNotLoaded);
            }
            if (handle == UIntPtr.Zero)
            {
                throw new ArgumentException(LantavoOpenApiResources.InvalidHandle, nameof(handle));
            }
        }

        /// <summary>
        /// Centralizes error handling for the native calls. Any non-zero status becomes an
        /// InvalidOperationException naming the function, the handle and the error code.
        /// </summary>
        private void Call(UIntPtr handle, string function, Func<int> call)
        {
            CheckLoaded(handle);
            var result = call();
            if (result != 0)
            {
                throw new InvalidOperationException(LantavoNewToolsPortable.InvariantFormat("{0} on handle {1} failed with error {2}.", function, handle, result));
            }
        }
    }
}
