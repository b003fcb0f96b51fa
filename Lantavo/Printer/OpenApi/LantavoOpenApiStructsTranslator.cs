/*
 * Translates between the OpenAPI printer structures (the Dorrelor structs and CODE_ enums) and the
 * Lantavo printer state model, in both directions. Inbound methods copy capability, info, setting
 * and status structs into a LantavoPrinterStateInfo or LantavoOpenApiSetting object that the
 * caller passes in. They work mostly by testing flag bits and mapping them through static
 * dictionaries. PrinterStatusToPrinterStateInfo is the main path: it first recomputes activities,
 * then clears the error and warning flags and rebuilds them from feeders, cartridges, CE and
 * operator calls, jams, the folder and raw codes. It reads the feeder Installed flags and the
 * maximum media adjustment that PrinterCapabilitiesToPrinterStateInfo writes, so capabilities are
 * expected to be applied first. Outbound methods build structs (deck setting, counters, media
 * quality control) whose struct_size is filled from Marshal.SizeOf.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.Printer.OpenApi;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Static class without instance state: each method works on its arguments and on the lookup
    /// tables declared in the class, which are filled at type initialization.
    /// </summary>
    internal static class LantavoOpenApiStructsTranslator
    {
        /// <summary>
        /// Copies the identification strings of the printer info struct into the firmware, product
        /// and bidi sections of the state. Only stateInfo itself is null-checked; its nested
        /// sections are dereferenced directly.
        /// </summary>
        public static void PrinterInfoToPrinterStateInfo(DorrelorPrinterInfo printerInfo, LantavoPrinterStateInfo stateInfo)
        {
            if (stateInfo == null)
            {
                throw new ArgumentNullException("stateInfo");
            }
            stateInfo.Firmware.FirmwareVersion = printerInfo.version_firmware;
            stateInfo.ProductInfo.SerialNumber = printerInfo.serial_number;
            stateInfo.ProductInfo.ProductManufacturer = printerInfo.manufacturer_name;
            stateInfo.ProductInfo.ProductName = printerInfo.model_name;
            stateInfo.ProductInfo.ProductVendor = printerInfo.vendor_name;
            // The hardware version is stored as the product version, and the communication version
            // below becomes the bidi interface version.
            stateInfo.ProductInfo.ProductVersion = printerInfo.version_hardware;
            stateInfo.BidiState.InterfaceVersion = printerInfo.version_communication;
        }

        /// <summary>
        /// Copies the USB identifiers and the API and service versions into the SystemVersion block
        /// of the OpenAPI section. Unlike the status translators, it throws ArgumentException when
        /// the state has no OpenAPI printer-specific section, instead of tracing and skipping.
        /// </summary>
        public static void SystemVersionToPrinterStateInfo(DorrelorSystemInfo systemVersion, LantavoPrinterStateInfo stateInfo)
        {
            if (stateInfo == null)
            {
                throw new ArgumentNullException("stateInfo");
            }
            var openApi = stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
            if (openApi == null)
            {
                throw new ArgumentException("stateInfo does not contain printer specific", "stateInfo");
            }
            LantavoOpenApiSystemVersion openApiSystemVersion = openApi.SystemVersion;
            openApiSystemVersion.DeviceId = systemVersion.usb_device_id;
            openApiSystemVersion.OpenApiVersion = systemVersion.api_version;
            openApiSystemVersion.ProductId = systemVersion.usb_product_id;
            openApiSystemVersion.ServiceVersion = systemVersion.service_version;
            openApiSystemVersion.UsbDriverVersion = systemVersion.usb_driver_version;
            openApiSystemVersion.UsbReleaseVersion = systemVersion.usb_release_number;
            openApiSystemVersion.VendorId = systemVersion.usb_vendor_id;
        }

        /// <summary>
        /// Derives which feeders, cartridges and exit trays are installed from the capability
        /// struct, then fills the OpenAPI capability section. PrinterStatusToPrinterStateInfo later
        /// reads the Installed flags written here: it filters media sizes only for installed
        /// feeders, and PaperDeckInfoToFeeder returns early for uninstalled ones.
        /// </summary>
        public static void PrinterCapabilitiesToPrinterStateInfo(DorrelorPrinterCapability printerCapabilities, LantavoPrinterStateInfo stateInfo)
        {
            if (stateInfo == null)
            {
                throw new ArgumentNullException("stateInfo");
            }

            // Zero decks is only traced. The loop below still runs and marks every non-bypass
            // feeder with index 1 or above as not installed.
            if (printerCapabilities.number_of_paperdeck == 0)
            {
                LantavoTracer.TraceError("OpenAPI reports 0 paper decks!");
            }
            else
            {
                LantavoTracer.TraceInfo("OpenAPI reports {0} paper decks", printerCapabilities.number_of_paperdeck);
            }

            // Feeder indices work as 1-based deck numbers. With number_of_paperdeck = 3, feeders
            // 1, 2 and 3 become installed and 4 and up become not installed. The bypass feeder
            // keeps whatever Installed value it had.
            foreach (var feeder in stateInfo.Feeders.Where(x => x.Type != LantavoFeederType.BypassFeeder))
            {
                feeder.Installed.Installed = feeder.Index <= printerCapabilities.number_of_paperdeck;
            }

            // A maximum length of zero is not applied, so the feeders keep their configured
            // maximum. Any positive value is given to every feeder, the bypass feeder included.
            if (printerCapabilities.maximum_paper_length > 0)
            {
                foreach (var feeder in stateInfo.Feeders)
                {
                    feeder.MaximumSize.Y = printerCapabilities.maximum_paper_length;
                }
            }

            // Every non-black cartridge starts as not installed, and only colors listed in
            // process_color are switched back on. Black is never cleared here, so a monochrome
            // device keeps its black cartridge.
            foreach (var cartridge in stateInfo.ColorantCartridges.Where(x => x.Color.Color != LantavoColorantColor.BlackColorant))
            {
                cartridge.Installed.Installed = false;
            }
            // A non-zero color field means four entries of process_color are read; otherwise only
            // entry 0 is read. An entry outside the four known colors throws ArgumentException
            // from OpenApiColorToColorantColor and stops the rest of this method.
            int colors = 1;
            if (printerCapabilities.color != 0)
            {
                colors = 4;
            }
            for (int i = 0; i < colors; i++)
            {
                LantavoColorantColor color = OpenApiColorToColorantColor(printerCapabilities.process_color[i]);
                // SingleOrDefault returns null when no cartridge of that color is configured, so
                // that color is skipped quietly. It throws if two cartridges share the color.
                LantavoColorantCartridge cartridge = stateInfo.ColorantCartridges.SingleOrDefault(x => x.Color.Color == color);
                if (cartridge?.Installed != null)
                {
                    cartridge.Installed.Installed = true;
                }
            }

            // The printer-specific part runs last. It also marks the default and first optional
            // exit trays as installed.
            PrinterCapabilitiesToPrinterStateInfoPrinterSpecific(printerCapabilities, stateInfo);
        }

        /// <summary>
        /// Maps OpenAPI exit destination codes to tray locations; the back exit is the Rear tray.
        /// kPaperExitDest_Unknown has no entry, so TryGetValue fails for it and callers handle that
        /// case on their own.
        /// </summary>
        private static readonly Dictionary<CODE_PAPEREXIT_DESTINATION, LantavoExitTrayLocation> _exitLocationLookup = new Dictionary<CODE_PAPEREXIT_DESTINATION, LantavoExitTrayLocation>
            {
                { CODE_PAPEREXIT_DESTINATION.kPaperExitDest_Top, LantavoExitTrayLocation.Top },
                { CODE_PAPEREXIT_DESTINATION.kPaperExitDest_Back, LantavoExitTrayLocation.Rear },
                { CODE_PAPEREXIT_DESTINATION.kPaperExitDest_Front, LantavoExitTrayLocation.Front },
            };

        /// <summary>
        /// Fills the OpenAPI capability block when it exists, then marks the exit trays. Each
        /// capability bitmask is reset to zero and rebuilt from the lookup tables, so flags from an
        /// earlier call do not survive. The exit part runs even without the OpenAPI block and uses
        /// stateInfo directly; it relies on the null check in its public caller.
        /// </summary>
        private static void PrinterCapabilitiesToPrinterStateInfoPrinterSpecific(DorrelorPrinterCapability printerCapabilities, LantavoPrinterStateInfo stateInfo)
        {
            var printerSpecific = stateInfo?.PrinterSpecific?.PrinterStatePrinterSpecificOpenApi;
            if (printerSpecific != null)
            {
                printerSpecific.Status.MaximumMediaAdjustment = printerCapabilities.maximum_media_adjustment_selection;
                printerSpecific.Status.MinimumHorizontalPrintPosition = printerCapabilities.minimum_print_position;
                printerSpecific.Status.MaximumHorizontalPrintPosition = printerCapabilities.maximum_print_position;
                printerSpecific.Status.MinimumPrintHeadJoint = printerCapabilities.minimum_printhead_joint;
                printerSpecific.Status.MaximumPrintHeadJoint = printerCapabilities.maximum_printhead_joint;
                // The three ranges are narrowed to ushort with a plain cast. In the default
                // unchecked context this keeps only the low 16 bits of a larger value.
                printerSpecific.Status.PrintDensityRange = (ushort)printerCapabilities.print_density_range;
                printerSpecific.Status.ImageEnhancementRange = (ushort)printerCapabilities.image_enhancement_range;
                printerSpecific.Status.DensityAdjustmentRange = (ushort)printerCapabilities.density_adjustment_range;

                // Any non-zero bypassdeck value counts as an available manual feeder.
                printerSpecific.Status.ManualFeederAvailable = printerCapabilities.bypassdeck != 0;

                // Two masks feed SpecialFunctionAvailable: special_function and printer_setting.
                // For example, kLongPrintMargin in special_function together with
                // kCapableAdjustPrintHeadJoint in printer_setting gives LongPrintMargin |
                // AdjustHeadJoint.
                printerSpecific.Status.SpecialFunctionAvailable = (LantavoOpenApiSpecialFunction) 0;
                foreach (var pair in _specialFunctionTranslate)
                {
                    if (printerCapabilities.special_function.HasFlag(pair.Key))
                    {
                        printerSpecific.Status.SpecialFunctionAvailable |= pair.Value;
                    }
                }
                foreach (var pair in _printerSettingTranslate)
                {
                    if (printerCapabilities.printer_setting.HasFlag(pair.Key))
                    {
                        printerSpecific.Status.SpecialFunctionAvailable |= pair.Value;
                    }
                }

                // Supported counters are rebuilt the same way from the counter mask. They cover
                // the total run counter, counters A to G and the five preventive maintenance
                // counters.
                printerSpecific.Counter.SupportedCounters = (LantavoOpenApiCapableCounter) 0;
                foreach (var pair in _counterTranslate)
                {
                    if (printerCapabilities.counter.HasFlag(pair.Key))
                    {
                        printerSpecific.Counter.SupportedCounters |= pair.Value;
                    }
                }

                // Execute functions also come from two masks: execute_function through
                // _executeFunctionTranslate, and printer_setting through
                // _capableToExecuteFunctionTranslate. So the density-adjust setting capability
                // alone is enough to mark AdjustmentDensity.
                printerSpecific.Status.ExecuteFunctionAvailable = (LantavoOpenApiCapableExecuteFunction) 0;
                foreach (var pair in _executeFunctionTranslate)
                {
                    if (printerCapabilities.execute_function.HasFlag(pair.Key))
                    {
                        printerSpecific.Status.ExecuteFunctionAvailable |= pair.Value;
                    }
                }
                foreach (var pair in _capableToExecuteFunctionTranslate)
                {
                    if (printerCapabilities.printer_setting.HasFlag(pair.Key))
                    {
                        printerSpecific.Status.ExecuteFunctionAvailable |= pair.Value;
                    }
                }

                // The horizontal print position function is also switched on when the reported
                // range is non-empty, even without kCapableHorizontalPrintStartPosition. For
                // example, positions 0 and 10 add it, while equal minimum and maximum do not.
                if (printerCapabilities.minimum_print_position < printerCapabilities.maximum_print_position)
                {
                    printerSpecific.Status.SpecialFunctionAvailable |= LantavoOpenApiSpecialFunction.HorizontalPrintPosition;
                }

                // Smart speed is a separate field. It is OR-ed in after the table loops, so those
                // loops cannot clear it.
                if (printerCapabilities.smart_speed != 0)
                {
                    printerSpecific.Status.SpecialFunctionAvailable |= LantavoOpenApiSpecialFunction.SmartSpeedMode;
                }
                // Folder availability is read from the capable peripheral mask, not from the
                // built-in unit mask.
                printerSpecific.Status.FolderAvailable = printerCapabilities.capable_peripheral_unit.HasFlag(CODE_PERIPHERAL_UNIT.kPeripheral_Folder);

                // Convert.ToInt64 turns each enum into its underlying number. The raw masks are
                // kept next to the translated flags, so they can be inspected later.
                printerSpecific.Status.CodeBuiltInUnit = System.Convert.ToInt64(printerCapabilities.builtin_unit, CultureInfo.InvariantCulture);
                printerSpecific.Status.CodePeripheralUnit = System.Convert.ToInt64(printerCapabilities.capable_peripheral_unit, CultureInfo.InvariantCulture);

                // StackerAvailable is only updated when the state defines a stacker. Otherwise it
                // keeps its previous value, and the missing stacker is traced.
                if (stateInfo.Stacker != null)
                {
                    printerSpecific.Status.StackerAvailable = printerCapabilities.capable_peripheral_unit.HasFlag(CODE_PERIPHERAL_UNIT.kPeripheral_Stacker);
                }
                else
                {
                    LantavoTracer.TraceError("No stacker defined in state info");
                }
            }
            LantavoExitTrayLocation exitLocation;
            // Slot 0 of paperexit_destination is the default exit, and the matching tray is marked
            // installed. kPaperExitDest_Unknown is accepted silently; any other unmapped value is only
            // traced.
            if (_exitLocationLookup.TryGetValue(printerCapabilities.paperexit_destination[0], out exitLocation))
            {
                // The first tray at the matching location is used. When none exists, the result is
                // a warning and nothing is marked.
                var exitMain = stateInfo.ExitTray.FirstOrDefault(x => x.Location == exitLocation);
                if (exitMain != null)
                {
                    exitMain.Installed.Installed = true;
                }
                else
                {
                    LantavoTracer.TraceWarning("No exit for location {0} for default exit found in printer state info", exitLocation);
                }
            }
            else if (printerCapabilities.paperexit_destination[0] != CODE_PAPEREXIT_DESTINATION.kPaperExitDest_Unknown)
            {
                LantavoTracer.TraceError("Unexpected paperexit_destination[0] value {0}", printerCapabilities.paperexit_destination[0]);
            }

            // Slot 1 describes the first optional exit. Unlike slot 0, an Unknown code here is
            // read as the top exit, so the top tray's Installed flag is still driven by
            // kBuiltIn_OptionExitUnit1.
            exitLocation = LantavoExitTrayLocation.Unknown;
            if (!_exitLocationLookup.TryGetValue(printerCapabilities.paperexit_destination[1], out exitLocation))
            {
                if (printerCapabilities.paperexit_destination[1] == CODE_PAPEREXIT_DESTINATION.kPaperExitDest_Unknown)
                {
                    exitLocation = LantavoExitTrayLocation.Top;
                }
                else
                {
                    LantavoTracer.TraceError("Unexpected paperexit_destination[1] value {0}", printerCapabilities.paperexit_destination[1]);
                }
            }
            // Only a resolved location updates a tray. Installed follows the built-in option exit
            // bit, so this step can also set it to false.
            if (exitLocation != LantavoExitTrayLocation.Unknown)
            {
                var option1 = stateInfo.ExitTray.FirstOrDefault(x => x.Location == exitLocation);
                if (option1 != null)
                {
                    option1.Installed.Installed = printerCapabilities.builtin_unit.HasFlag(CODE_BUILTIN_UNIT.kBuiltIn_OptionExitUnit1);
                }
                else
                {
                    LantavoTracer.TraceWarning("No exit for location {0} for 1st optional exit found in printer state info", exitLocation);
                }
            }
        }

        #region CompareOpenApiSettings

        /// <summary>
        /// Returns the OpenApiPrinterSettingType groups whose values differ between actual and
        /// expected, and traces each difference. Several fields share one group, so the list goes
        /// through Distinct: if HighQualityPrint and TransferSupport both differ, SpecialFunction
        /// appears only once. The head joint and horizontal position collections are skipped when
        /// expected has no values for them.
        /// </summary>
        public static IEnumerable<OpenApiPrinterSettingType> CompareOpenApiSetting(LantavoOpenApiSetting actual, LantavoOpenApiSetting expected)
        {
            if (actual == null)
            {
                throw new ArgumentNullException("actual");
            }
            if (expected == null)
            {
                throw new ArgumentNullException("expected");
            }

            var result = new List<OpenApiPrinterSettingType>();

            // Density adjustment has a group of its own. The five fields that follow all map to
            // SpecialFunction.
            if (actual.DensityAdjustment != expected.DensityAdjustment)
            {
                LantavoTracer.TraceInfo("DensityAdjustment: expected {0}, actual {1}", expected.DensityAdjustment, actual.DensityAdjustment);
                result.Add(OpenApiPrinterSettingType.DensityAdjust);
            }

            if (actual.HighQualityPrint != expected.HighQualityPrint)
            {
                LantavoTracer.TraceInfo("HighQualityPrint: expected {0}, actual {1}", expected.HighQualityPrint, actual.HighQualityPrint);
                result.Add(OpenApiPrinterSettingType.SpecialFunction);
            }

            if (actual.LongPrintMargin != expected.LongPrintMargin)
            {
                LantavoTracer.TraceInfo("LongPrintMargin: expected {0}, actual {1}", expected.LongPrintMargin, actual.LongPrintMargin);
                result.Add(OpenApiPrinterSettingType.SpecialFunction);
            }

            if (actual.HighCoveragePrint != expected.HighCoveragePrint)
            {
                LantavoTracer.TraceInfo("HighCoveragePrint: expected {0}, actual {1}", expected.HighCoveragePrint, actual.HighCoveragePrint);
                result.Add(OpenApiPrinterSettingType.SpecialFunction);
            }

            if (actual.HighSpeedOperation != expected.HighSpeedOperation)
            {
                LantavoTracer.TraceInfo("HighSpeedOperation: expected {0}, actual {1}", expected.HighSpeedOperation, actual.HighSpeedOperation);
                result.Add(OpenApiPrinterSettingType.SpecialFunction);
            }

            if (actual.TransferSupport != expected.TransferSupport)
            {
                LantavoTracer.TraceInfo("TransferSupport: expected {0}, actual {1}", expected.TransferSupport, actual.TransferSupport);
                result.Add(OpenApiPrinterSettingType.SpecialFunction);
            }

            // Secure shredding, the short-paper stop and the folder emergency stop each report
            // their own group.
            if (actual.SecureFileShredding != expected.SecureFileShredding)
            {
                LantavoTracer.TraceInfo("SecureFileShredding: expected {0}, actual {1}", expected.SecureFileShredding, actual.SecureFileShredding);
                result.Add(OpenApiPrinterSettingType.SecureFileShredding);
            }

            if (actual.StopAfterShortPaper != expected.StopAfterShortPaper)
            {
                LantavoTracer.TraceInfo("StopAfterShortPaper: expected {0}, actual {1}", expected.StopAfterShortPaper, actual.StopAfterShortPaper);
                result.Add(OpenApiPrinterSettingType.StopAfterShortPaper);
            }

            if (actual.FolderEmergencyStop != expected.FolderEmergencyStop)
            {
                LantavoTracer.TraceInfo("FolderEmergencyStop: expected {0}, actual {1}", expected.FolderEmergencyStop, actual.FolderEmergencyStop);
                result.Add(OpenApiPrinterSettingType.FolderEmergencyStop);
            }

            if (actual.MediaQualityControl != expected.MediaQualityControl)
            {
                LantavoTracer.TraceInfo("MediaQualityControl: expected {0}, actual {1}", expected.MediaQualityControl, actual.MediaQualityControl);
                result.Add(OpenApiPrinterSettingType.MediaQualityControl);
            }

            // Length and time belong to the same MediaQualityControl group as the enable flag. A
            // change in any of them yields one entry after Distinct.
            if (actual.MediaQualityControlLength != expected.MediaQualityControlLength)
            {
                LantavoTracer.TraceInfo("MediaQualityLength: expected {0}, actual {1}", expected.MediaQualityControlLength, actual.MediaQualityControlLength);
                result.Add(OpenApiPrinterSettingType.MediaQualityControl);
            }

            if (actual.MediaQualityControlTime != expected.MediaQualityControlTime)
            {
                LantavoTracer.TraceInfo("MediaQualityTime: expected {0}, actual {1}", expected.MediaQualityControlTime, actual.MediaQualityControlTime);
                result.Add(OpenApiPrinterSettingType.MediaQualityControl);
            }

            // Deck flags are compared element by element and in order. Lists of different length,
            // or with the same values in a different order, count as different.
            if (!actual.MediaQualityControlForDeck.SequenceEqual(expected.MediaQualityControlForDeck))
            {
                LantavoTracer.TraceInfo("MediaQualityControlForDeck: sequence different", expected.MediaQualityControlForDeck, actual.MediaQualityControlForDeck);
                result.Add(OpenApiPrinterSettingType.MediaQualityControl);
            }

            // Both environment bits are one flags value, so a change in either bit reports
            // EnvironmentSetting.
            if (actual.EnvironmentMode != expected.EnvironmentMode)
            {
                LantavoTracer.TraceInfo("EnvironmentMode: expected {0}, actual {1}", expected.EnvironmentMode, actual.EnvironmentMode);
                result.Add(OpenApiPrinterSettingType.EnvironmentSetting);
            }

            if (actual.ImageExpansion != expected.ImageExpansion)
            {
                LantavoTracer.TraceInfo("ImageExpansion: expected {0}, actual {1}", expected.ImageExpansion, actual.ImageExpansion);
                result.Add(OpenApiPrinterSettingType.PrintImageAreaExpansion);
            }

            // An empty expected list means there is nothing to enforce, so the head joints are not
            // compared at all. A count mismatch reports all four colors at once through
            // AdjustHeadJointLookup.Values. Equal counts go on to the per-color comparison.
            if (!expected.HeadJointAdjustment.Any())
            {
                LantavoTracer.TraceInfo("HeadJointAdjustment has no expected values, ignoring it.");
            }
            else if (actual.HeadJointAdjustment.Count != expected.HeadJointAdjustment.Count)
            {
                LantavoTracer.TraceInfo("HeadJointAdjustment: count differs - expected {0}, actual {1}", expected.HeadJointAdjustment.Count, actual.HeadJointAdjustment.Count);
                result.AddRange(AdjustHeadJointLookup.Values);
            }
            else
            {
                CompareOpenApiSettingElse(actual, expected, result);
            }

            // Horizontal positions are indexed per deck. A count mismatch yields a single
            // HorizontalStartPosition. Equal counts are compared slot by slot; each differing deck
            // adds the same type again, and Distinct later removes the repeats.
            if (!expected.HorizontalPrintPosition.Any())
            {
                LantavoTracer.TraceWarning("HorizontalPrintPosition has no expected values, ignoring it.");
            }
            else if (actual.HorizontalPrintPosition.Count != expected.HorizontalPrintPosition.Count)
            {
                LantavoTracer.TraceWarning("HorizontalPrintPosition: count differs - expected {0}, actual {1}", expected.HorizontalPrintPosition.Count, actual.HorizontalPrintPosition.Count);
                result.Add(OpenApiPrinterSettingType.HorizontalStartPosition);
            }
            else
            {
                // deck advances in step with the foreach and gives the matching index into
                // expected. The counts were checked equal above, so the index stays in range.
                int deck = 0;
                foreach (var pos in actual.HorizontalPrintPosition)
                {
                    if (pos != expected.HorizontalPrintPosition[deck])
                    {
                        LantavoTracer.TraceWarning("HorizontalPrintPosition: Deck {0} - expected {1}, actual {2}", deck, expected.HorizontalPrintPosition[deck], pos);
                        result.Add(OpenApiPrinterSettingType.HorizontalStartPosition);
                    }
                    ++deck;
                }
            }

            // Distinct is deferred LINQ. The caller gets a lazy view over the filled list, and
            // duplicates are dropped in first-seen order when it is enumerated.
            return result.Distinct();
        }

        /// <summary>
        ///     Part of CompareOpenApiSetting, but code analysis complained too
        ///     much.
        /// </summary>
        /// <param name="actual">
        ///     The actual setting.
        /// </param>
        /// <param name="expected">
        ///     The expected settings.
        /// </param>
        /// <param name="result">
        ///     The list the result will be added to.
        /// </param>
        private static void CompareOpenApiSettingElse(
            LantavoOpenApiSetting actual,
            LantavoOpenApiSetting expected,
            List<OpenApiPrinterSettingType> result)
        {
            // Each actual entry is matched to the expected entry of the same color. A color is
            // marked when the match is missing, Left differs or Right differs. The checks form an
            // else-if chain, so only the first difference is traced. Example: Cyan with Left 3
            // against an expected Left of 5 adds AdjustHeadJointCyan.
            foreach (var item in actual.HeadJointAdjustment)
            {
                var otherColor = expected.HeadJointAdjustment.FirstOrDefault(x => x.Color == item.Color);
                var adjustmentDiffers = false;
                if (otherColor == null)
                {
                    LantavoTracer.TraceWarning("HeadJointAdjustment: expected has no entry for {0}", item.Color);
                    adjustmentDiffers = true;
                }
                else if (item.Left != otherColor.Left)
                {
                    LantavoTracer.TraceWarning("HeadJointAdjustment: Left value for {0} - expected {1}, actual {2}", item.Color, otherColor.Left, item.Left);
                    adjustmentDiffers = true;
                }
                else if (item.Right != otherColor.Right)
                {
                    LantavoTracer.TraceWarning("HeadJointAdjustment: Right value for {0} - expected {1}, actual {2}", item.Color, otherColor.Right, item.Right);
                    adjustmentDiffers = true;
                }
                if (adjustmentDiffers)
                {
                    OpenApiPrinterSettingType setting;
                    // A color that is not a lookup key is traced and not reported.
                    // PrinterSettingToOpenApiSetting produces one such color,
                    // NotApplicableColorant, for array positions 4 and above.
                    if (AdjustHeadJointLookup.TryGetValue(item.Color, out setting))
                    {
                        result.Add(setting);
                    }
                    else
                    {
                        LantavoTracer.TraceThisCannotHappen("Unexpected colorant color {0} in head joint adjustments", item.Color);
                    }
                }
            }
        }

        /// <summary>
        /// Maps each process color to its head joint setting type. It is used by both the
        /// count-mismatch path, which adds all four values, and the per-color path.
        /// </summary>
        public static Dictionary<LantavoColorantColor, OpenApiPrinterSettingType> AdjustHeadJointLookup { get; } = new Dictionary<LantavoColorantColor, OpenApiPrinterSettingType>
        {
            {LantavoColorantColor.BlackColorant, OpenApiPrinterSettingType.AdjustHeadJointBlack},
            {LantavoColorantColor.CyanColorant, OpenApiPrinterSettingType.AdjustHeadJointCyan},
            {LantavoColorantColor.MagentaColorant, OpenApiPrinterSettingType.AdjustHeadJointMagenta},
            {LantavoColorantColor.YellowColorant, OpenApiPrinterSettingType.AdjustHeadJointYellow}
        };

        #endregion CompareOpenApiSettings

        /// <summary>
        /// Converts a OpenApi data structure into a <see cref="LantavoOpenApiSetting"/>.
        /// </summary>
        /// <param name="machineSetting">
        /// The <see cref="DorrelorPrinterSetting"/> provided by the OpenApi.
        /// </param>
        /// <param name="actualSetting">
        /// The already created object into which the information of <paramref name="machineSetting"/> should be copied into.
        /// </param>
        public static void PrinterSettingToOpenApiSetting(DorrelorPrinterSetting machineSetting, LantavoOpenApiSetting actualSetting)
        {
            // Overwrites the target in place and leaves fields the struct does not cover
            // untouched. Collections are merged: head joint entries are updated by color and
            // positions by index, so entries beyond the reported arrays keep their old values.
            if (actualSetting == null)
            {
                throw new ArgumentNullException("actualSetting");
            }

            // Convert.ToInt16 throws OverflowException when density_adjust does not fit in a
            // short. In that case none of the later fields are copied.
            actualSetting.DensityAdjustment = System.Convert.ToInt16(machineSetting.density_adjust);

            // Five flags are read from the single special_function mask. Shredding, short-paper
            // stop, media quality control and folder emergency stop come from separate booleans.
            actualSetting.HighQualityPrint = machineSetting.special_function.HasFlag(CODE_SPECIAL_FUNCTION.kHighQualityPrint);

            actualSetting.LongPrintMargin = machineSetting.special_function.HasFlag(CODE_SPECIAL_FUNCTION.kLongPrintMargin);
            actualSetting.HighCoveragePrint = machineSetting.special_function.HasFlag(CODE_SPECIAL_FUNCTION.kHighCoveragePrint);
            actualSetting.HighSpeedOperation = machineSetting.special_function.HasFlag(CODE_SPECIAL_FUNCTION.kOperationOfHighSpeed);
            actualSetting.TransferSupport = machineSetting.special_function.HasFlag(CODE_SPECIAL_FUNCTION.kTransferSubserveLamp);
            actualSetting.SecureFileShredding = machineSetting.is_enable_file_shredding;

            actualSetting.StopAfterShortPaper = machineSetting.is_enable_stop_after_short_paper;
            actualSetting.MediaQualityControl = machineSetting.is_enable_media_qc;

            actualSetting.FolderEmergencyStop = machineSetting.is_enable_folder_emergency_stop;
            // Each environment bit is set or cleared on its own, so other EnvironmentMode bits
            // survive. Example: when only HighTemperatureHighHumidity is reported,
            // HighHumidityMode is set and LowTemperatureMode is cleared.
            if (machineSetting.environment_temperature_humidity.HasFlag(OpenApiPrinterSettingEnvironmentSettingValue.LowTemperature))
            {
                actualSetting.EnvironmentMode |= LantavoOpenApiEnvironmentMode.LowTemperatureMode;
            }
            else
            {
                actualSetting.EnvironmentMode &= ~LantavoOpenApiEnvironmentMode.LowTemperatureMode;
            }
            if (machineSetting.environment_temperature_humidity.HasFlag(OpenApiPrinterSettingEnvironmentSettingValue.HighTemperatureHighHumidity))
            {
                actualSetting.EnvironmentMode |= LantavoOpenApiEnvironmentMode.HighHumidityMode;
            }
            else
            {
                actualSetting.EnvironmentMode &= ~LantavoOpenApiEnvironmentMode.HighHumidityMode;
            }
            // NoBlank and Expand both count as expansion, although Expand is traced as unexpected.
            // An unknown code is traced and leaves ImageExpansion unchanged.
            switch (machineSetting.expansion_image_area)
            {
                case CODE_IMAGE_AREA.kImageAreaNoBlank:
                    actualSetting.ImageExpansion = true;
                    break;
                case CODE_IMAGE_AREA.kImageAreaExpand:
                    LantavoTracer.TraceError("Unexpected image expansion area setting {0}", machineSetting.expansion_image_area);
                    actualSetting.ImageExpansion = true;
                    break;
                case CODE_IMAGE_AREA.kImageAreaNormal:
                    actualSetting.ImageExpansion = false;
                    break;

                default:
                    LantavoTracer.TraceError("Unknown image expansion area setting {0}", machineSetting.expansion_image_area);
                    break;
            }
            {
                // The array position fixes the color: 0 black, 1 cyan, 2 magenta, 3 yellow.
                // Positions 4 and above all map to NotApplicableColorant and so share one entry,
                // which ends up holding the values of the last such position.
                int i = 0;
                foreach (var headJointAdjustment in machineSetting.adj_head_joint)
                {
                    LantavoColorantColor color = LantavoColorantColor.NotApplicableColorant;
                    switch (i)
                    {
                        case 0:
                            color = LantavoColorantColor.BlackColorant;
                            break;
                        case 1:
                            color = LantavoColorantColor.CyanColorant;
                            break;
                        case 2:
                            color = LantavoColorantColor.MagentaColorant;
                            break;
                        case 3:
                            color = LantavoColorantColor.YellowColorant;
                            break;
                    }
                    // An existing entry of that color is updated in place. A new entry is appended
                    // only when the color is absent, so repeated calls do not grow the list.
                    var headJoint = actualSetting.HeadJointAdjustment.FirstOrDefault(x => x.Color == color);
                    if (headJoint == null)
                    {
                        headJoint = new LantavoOpenApiHeadJointSetting { Color = color };
                        actualSetting.HeadJointAdjustment.Add(headJoint);
                    }
                    headJoint.Left = headJointAdjustment.left_side;
                    headJoint.Right = headJointAdjustment.right_side;
                    ++i;
                }
            }
            {
                // Positions are written by index: existing slots are overwritten and missing ones
                // appended. A list of 5 fed an array of 3 therefore keeps its last 2 old values.
                int i = 0;
                foreach (var position in machineSetting.print_position)
                {
                    if (actualSetting.HorizontalPrintPosition.Count > i)
                    {
                        actualSetting.HorizontalPrintPosition[i] = position;
                    }
                    else
                    {
                        actualSetting.HorizontalPrintPosition.Add(position);
                    }
                    ++i;
                }
            }
        }

        /// <summary>
        ///     Translates DorrelorPrinterStatus from Open API
        ///     into LantavoPrinterStateInfo's state information.
        /// </summary>
        /// <param name="printerStatus">
        ///     The DorrelorPrinterStatus data from the Open API to translate.
        /// </param>
        /// <param name="stateInfo">
        ///     The LantavoPrinterStateInfo from the LANTAVO to modify.
        /// </param>
        /// <param name="mediaSlots">
        ///     The LantavoMediaTypeSlots from the LANTAVO to translate.
        /// </param>
        public static void PrinterStatusToPrinterStateInfo(
            DorrelorPrinterStatus printerStatus,
            LantavoPrinterStateInfo stateInfo,
            LantavoMediaTypeSlots mediaSlots)
        {
            // Rebuilds the runtime state from one status poll. Activities are taken from
            // printer_status first. Then the printer, folder, stacker and exit tray errors are
            // cleared, so the following steps only need to OR in what this poll reports.
            if (stateInfo == null)
            {
                throw new ArgumentNullException("stateInfo");
            }

            // This OpenAPI section supplies the per-feeder deck mapping (Feeder) used for jams,
            // open doors and media size filtering.
            var printerSpecific = stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;

            var folder = stateInfo.Folder;
            var stacker = stateInfo.Stacker;
            // The stacker's Installed flag follows the status bit only in ForPollAndEvent mode. In
            // other modes it keeps the value set elsewhere, for example by
            // PrinterSettingToPrinterStateInfo.
            if (stacker != null && stacker.Installed.UpdateMode == LantavoUpdateMode.ForPollAndEvent)
            {
                stacker.Installed.Installed = printerStatus.printer_status.HasFlag(CODE_PRINTER_STATUS.kStatusStacker);
            }
            // Front is treated as the main exit tray. The three trays are looked up once and
            // passed to the jam and tray-full handling below; each may be null when the state has
            // no tray at that location.
            var exitTrayMain = stateInfo.ExitTray.FirstOrDefault(x => x.Location == LantavoExitTrayLocation.Front);
            var exitTrayTop = stateInfo.ExitTray.FirstOrDefault(x => x.Location == LantavoExitTrayLocation.Top);
            var exitTrayRear = stateInfo.ExitTray.FirstOrDefault(x => x.Location == LantavoExitTrayLocation.Rear);

            // This must run before the error reset and before the CodePageId check further down,
            // which adds Printing to the activities computed here.
            CodePrinterStatusToPrinterActivity(printerStatus.printer_status, stateInfo.State);

            // Now reset all error flags, so we do not need to clear them later
            stateInfo.State.Errors = LantavoPrinterErrors.None;
            stateInfo.State.Warnings = LantavoPrinterWarnings.None;

            // Folder and stacker errors are cleared here too, because the CE call, jam, op call
            // and folder steps below only ever add flags.
            if (folder != null)
            {
                folder.State.Errors = LantavoFinishingDeviceErrors.None;
            }
            if (stacker != null)
            {
                stacker.State.Errors = LantavoFinishingDeviceErrors.None;
            }
            if (exitTrayMain != null)
            {
                exitTrayMain.State.Errors = LantavoExitTrayErrors.None;
            }
            if (exitTrayTop != null)
            {
                exitTrayTop.State.Errors = LantavoExitTrayErrors.None;
            }
            if (exitTrayRear != null)
            {
                exitTrayRear.State.Errors = LantavoExitTrayErrors.None;
            }

            // Feeder translation needs the maximum media slot to check each feeder's media
            // adjustment. It comes from the capability data, or is 25 when there is no OpenAPI
            // section.
            short maximumMediaAdjustment = GetMaximumMediaAdjustment(stateInfo);
            PrinterStatusToFeeder(printerStatus, stateInfo.Feeders, mediaSlots, maximumMediaAdjustment, printerSpecific.Feeder);

            // Only installed feeders get their media size list filtered, using the width codes
            // that their printer-specific entry reports as active. A feeder without such an entry
            // keeps its current exclusions, and the gap is traced.
            foreach (var feeder in stateInfo.Feeders.Where(x => x.Installed.Installed))
            {
                var feederInfoEntry = printerSpecific.Feeder.Feeder.FirstOrDefault(x => x.Index == feeder.Index);
                if (feederInfoEntry != null)
                {
                    FilterMediaSizes(feeder, stateInfo.MediaSizes, feederInfoEntry.ActiveWidthCodes);
                }
                else
                {
                    LantavoTracer.TraceError("Missing printer specific feeder for index {0}", feeder.Index);
                }
            }

            // The printer-level near-empty warning is an OR over all feeders. It is set after
            // PrinterStatusToFeeder has rebuilt the per-feeder warnings.
            if (stateInfo.Feeders.Any(x => x.State.Warnings.HasFlag(LantavoFeederWarnings.PaperNearEmpty)))
            {
                stateInfo.State.Warnings |= LantavoPrinterWarnings.PaperNearEmpty;
            }
            // The cartridge, waste and web cleaner steps each reset their own device state, then
            // add printer-level errors and warnings to the freshly cleared printer state.
            PrinterStatusToCartridges(printerStatus, stateInfo);
            PrinterStatusToWasteCartridge(printerStatus, stateInfo);
            PrinterStatusToWebCleanerCartridge(printerStatus, stateInfo);

            // cecall_code is a single value, not a mask. Folder and stacker codes become a
            // FinishingDeviceError plus a device-specific flag, kNoError adds nothing, and any
            // other code, kErrorOutOfWeb included, becomes a general DeviceError.
            switch (printerStatus.cecall_code)
            {
                case CODE_CE_CALL.kErrorFolder:
                    stateInfo.State.Errors |= LantavoPrinterErrors.FinishingDeviceError;
                    if (folder != null)
                    {
                        folder.State.Errors |= LantavoFinishingDeviceErrors.SetupError;
                    }
                    break;
                case CODE_CE_CALL.kErrorStackerCommunication:
                    stateInfo.State.Errors |= LantavoPrinterErrors.FinishingDeviceError;
                    if (stacker != null)
                    {
                        stacker.State.Errors |= LantavoFinishingDeviceErrors.CommunicationFailed;
                    }
                    break;
                case CODE_CE_CALL.kErrorStacker:
                    stateInfo.State.Errors |= LantavoPrinterErrors.FinishingDeviceError;
                    if (stacker != null)
                    {
                        stacker.State.Errors |= LantavoFinishingDeviceErrors.DeviceError;
                    }
                    break;
                case CODE_CE_CALL.kNoError:
                    break;
                default:
                    stateInfo.State.Errors |= LantavoPrinterErrors.DeviceError;
                    break;
            }
            // Any door bit makes the printer report CoverOpen. The per-feeder cover flags were
            // already set in PrinterStatusToFeeder.
            if (printerStatus.opcall_dooropen_code != CODE_DOOROPEN.None)
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.CoverOpen;
            }

            // Exit and stacker jams are handled here; deck jams already reached the feeders in
            // PrinterStatusToFeeder.
            CodeJamToStateInfo(printerStatus.opcall_paperjam_code, stateInfo, stacker, exitTrayMain, exitTrayTop, exitTrayRear);

            // A full finisher is attributed to the stacker when one exists. The folder's own full
            // state comes from FolderStatusToFolder, not from this bit.
            if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kFinisherFull))
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.FinishingDeviceFull;
                if (stacker != null)
                {
                    stacker.State.Errors |= LantavoFinishingDeviceErrors.Full;
                }
            }
            if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kFinisherError))
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.FinishingDeviceError;
            }
            // The status does not say which exit is full, so every exit tray that is present is
            // marked full.
            if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kPaperExitTrayFull))
            {
                if (exitTrayRear != null)
                {
                    exitTrayRear.State.Errors |= LantavoExitTrayErrors.Full;
                }
                if (exitTrayTop != null)
                {
                    exitTrayTop.State.Errors |= LantavoExitTrayErrors.Full;
                }
                if (exitTrayMain != null)
                {
                    exitTrayMain.State.Errors |= LantavoExitTrayErrors.Full;
                }
                stateInfo.State.Errors |= LantavoPrinterErrors.PaperExitTrayFull;
            }
            // Bypass deck errors appear only as a printer error; no feeder flag is set for them.
            if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kBypassDeckError))
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.ManualFeederError;
            }

            // FolderStateToFolder adds connection-state flags on top of the folder errors cleared
            // above, and any folder error is lifted to a printer FinishingDeviceError. An unknown
            // folder_status throws ArgumentException, which is not caught in this method.
            if (folder != null)
            {
                FolderStateToFolder(printerStatus, folder);
                if (folder.State.Errors != LantavoFinishingDeviceErrors.None)
                {
                    stateInfo.State.Errors |= LantavoPrinterErrors.FinishingDeviceError;
                }
            }

            // Only ArgumentNullException, thrown for a missing OpenAPI section, is caught. The
            // ArgumentException for a missing maintenance counter goes on to the caller. A
            // non-empty CodePageId means the printer reported a page id, and that counts as
            // Printing.
            try
            {
                PrinterStatusToPrinterSpecific(printerStatus, stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi);
                if (!string.IsNullOrEmpty(stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Status.CodePageId))
                {
                    stateInfo.State.Activities |= LantavoPrinterActivities.Printing;
                }
            }
            catch (ArgumentNullException)
            {
                LantavoTracer.TraceError("Printer specifics not found in state info");
            }

            // The two system op call bits become warnings only and do not add errors.
            if (printerStatus.opcall_system.HasFlag(CODE_OP_CALL_SYSTEM.kOpcallSystemBusSpeedIsLow))
            {
                stateInfo.State.Warnings |= LantavoPrinterWarnings.BusSpeedLow;
            }

            if (printerStatus.opcall_system.HasFlag(CODE_OP_CALL_SYSTEM.kOpcallSystemPrintIsSuspend))
            {
                stateInfo.State.Warnings |= LantavoPrinterWarnings.PrintSuspended;
            }

            // NotSupport is added only when all of these hold: no activity, at most the
            // BufferedMediaLoaded warning, no errors, and a ready_status of kNotSupport.
            if (stateInfo.State.Activities ==
                LantavoPrinterActivities.None
                && (stateInfo.State.Warnings ==
                    LantavoPrinterWarnings.None || stateInfo.State.Warnings ==
                    LantavoPrinterWarnings.BufferedMediaLoaded))
            {
                if (stateInfo.State.Errors ==
                    LantavoPrinterErrors.None && printerStatus.ready_status ==
                    CODE_INTEGRATED_READY_STATUS.kNotSupport)
                {
                    stateInfo.State.Warnings |= LantavoPrinterWarnings.NotSupport;
                }
            }
        }

        /// <summary>
        ///     Filters the MediaSizes according to the Feeder's OpenAPI
        ///     translatable code width in MediaSizes.
        /// </summary>
        /// <exception cref="ArgumentException">
        ///     An unexpected codeWidth value encountered.
        /// </exception>
        /// <param name="feeder">
        ///     The feeders.
        /// </param>
        /// <param name="mediaSizes">
        ///     The media sizes.
        /// </param>
        /// <param name="codeWidth">
        ///     Width of the code.
        /// </param>
        public static void FilterMediaSizes(LantavoFeeder feeder, LantavoMediaSizeList mediaSizes, IEnumerable<uint> codeWidth)
        {
            // First treats every media size as excluded for this feeder. Then each size whose
            // PrinterSpecificId converts to one of the active width codes is taken off that list
            // and has the feeder removed from its ExcludedFeeders. The remaining sizes get the
            // feeder index added once. Example: feeder 2 with active codes {kIsoA0} keeps its A0
            // size usable and excludes all others.
            try
            {
                var toBeExcluded = mediaSizes.MediaSizes.ToList();
                // unfilter codeWidth
                foreach (var entry in codeWidth)
                {
                    // The query converts every size's PrinterSpecificId again for each width code.
                    // One unparsable id throws ArgumentException out of the whole block: the sizes
                    // already handled stay changed, and the exclusion step is skipped.
                    foreach (var newInclusion in from x in mediaSizes.MediaSizes
                                                 // ReSharper disable once AccessToModifiedClosure
                                                 let convertedCode = LantavoOpenApiStructsTranslator.PrinterSpecificIdToCodeWidth(x.PrinterSpecificId)
                                                 let comparer = (uint)convertedCode
                                                 where comparer == entry
                                                 select x)
                    {
                        newInclusion.ExcludedFeeders.Remove(feeder.Index);
                        toBeExcluded.Remove(newInclusion);
                    }
                }
                // filter
                foreach (var newExclusion in toBeExcluded)
                {
                    if (!newExclusion.ExcludedFeeders.Contains(feeder.Index))
                    {
                        newExclusion.ExcludedFeeders.Add(feeder.Index);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                LantavoTracer.TraceError("Cannot filter media size. Error: {0}.", ex.Message);
            }
        }

        /// <summary>
        /// Copies the folder's identity, size limits, speed and options into the folder; the raw
        /// option mask and the program count go into the OpenAPI section when one is given. The
        /// manufacturer switch runs last, so an unknown manufacturer throws ArgumentException after
        /// all other fields have been written.
        /// </summary>
        public static void FolderInfoToFolder(DorrelorFolderInfo folderInfo, LantavoFolder folder, LantavoPrinterStatePrinterSpecificOpenApi printerSpecific)
        {
            if (folder == null)
            {
                throw new ArgumentNullException("folder");
            }

            folder.ProductInfo.ProductName = folderInfo.model_name;
            folder.Firmware.FirmwareVersion = folderInfo.firmware_version;
            folder.MinimumSize.X = folderInfo.minimum_fold_width;
            folder.MinimumSize.Y = folderInfo.minimum_fold_length;
            folder.MaximumSize.X = folderInfo.maximum_fold_width;
            folder.MaximumSize.Y = folderInfo.maximum_fold_length;
            folder.Info.MaximumSpeed = folderInfo.maximum_speed;
            folder.Info.Options = CodeFolderOptionToFolderOption(folderInfo.folder_options);
            if (printerSpecific != null)
            {
                printerSpecific.Status.CodeFolderOption = System.Convert.ToInt64(folderInfo.folder_options, CultureInfo.InvariantCulture);
                printerSpecific.Folder.NumberOfPrograms = folderInfo.number_of_folding_program;
            }
            LantavoHardwareProductInfo productInfo = folder.ProductInfo;
            switch (folderInfo.folder_manufacturer)
            {
                case CODE_FOLDER_MFR.kNoFolder:
                    // kNoFolder yields an empty manufacturer rather than an error.
                    productInfo.ProductManufacturer = string.Empty;
                    break;
                case CODE_FOLDER_MFR.kEste:
                    productInfo.ProductManufacturer = LantavoOpenApiResources.FolderManufacturerEste;
                    break;

                default:
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat(LantavoOpenApiResources.InvalidApiReturnValue, "folder_manufacturer", folderInfo.folder_manufacturer));
            }
        }

        /// <summary>
        /// Recomputes the folder's activities and errors from its own status struct, clearing both
        /// first. status_online is translated as one value into a flag set. The three error codes
        /// are combined for tracing, and error_code_3 alone picks the failing component that sets
        /// the error flag.
        /// </summary>
        public static void FolderStatusToFolder(DorrelorFolderStatus folderStatus, LantavoFolder folder)
        {
            if (folder == null)
            {
                throw new ArgumentNullException("folder");
            }

            folder.State.Activities = LantavoFinishingDeviceActivity.None;
            folder.State.Errors = LantavoFinishingDeviceErrors.None;

            if (folderStatus.status_full != CODE_FOLDER_FULL.kFolderFullNone)
            {
                folder.State.Errors |= LantavoFinishingDeviceErrors.Full;
            }
            if (folderStatus.status_empty != CODE_FOLDER_EMPTY.kFolderEmptyNone)
            {
                folder.State.Errors |= LantavoFinishingDeviceErrors.Empty;
            }

            // Busy, Initializing and the waiting states can combine. For example,
            // kFolderOnlineManualModeBusy gives Busy and WaitingForUserInteraction. Offline counts
            // as an error, not an activity.
            LantavoOpenApiFolderOnline onlineState = FolderStatusOnlineToFolderOnline(folderStatus.status_online);
            if (onlineState.HasFlag(LantavoOpenApiFolderOnline.Busy))
            {
                folder.State.Activities |= LantavoFinishingDeviceActivity.Busy;
            }

            if (onlineState.HasFlag(LantavoOpenApiFolderOnline.Initializing))
            {
                folder.State.Activities |= LantavoFinishingDeviceActivity.Initializing;
            }

            if (onlineState.HasFlag(LantavoOpenApiFolderOnline.ManualMode) || onlineState.HasFlag(LantavoOpenApiFolderOnline.WaitingForUser))
            {
                folder.State.Activities |= LantavoFinishingDeviceActivity.WaitingForUserInteraction;
            }

            if (onlineState.HasFlag(LantavoOpenApiFolderOnline.Offline))
            {
                folder.State.Errors |= LantavoFinishingDeviceErrors.DeviceError;
            }

            // The combined code is used for the trace and, in the cover case below, to tell
            // CoverOpen apart from other cover failures. The component comes from error_code_3
            // alone.
            var openApiError = FolderErrorCode(folderStatus);
            var openApiComponent = FolderStatusErrorCode3ToFolderComponent(folderStatus.error_code_3);
            if (openApiError != OpenApiFolderErrorCode.NoError)
            {
                LantavoTracer.TraceWarning("Folder error state {0} received (Part: {1}).", openApiError, openApiComponent);
            }
            else if (folderStatus.error_code_1 != 0 || folderStatus.error_code_2 != 0 || folderStatus.error_code_3 != 0)
            {
                LantavoTracer.TraceWarning(
                    "Undocumented folder error {0}:{1}:{2}.",
                    folderStatus.error_code_1,
                    folderStatus.error_code_2,
                    folderStatus.error_code_3);
            }
            // A cover component counts as CoverOpen only when the combined code is exactly
            // CoverOpen; any other cover code becomes a DeviceError. Undefined, meaning
            // error_code_3 above 7, is traced and adds no flag.
            switch (openApiComponent)
            {
                case LantavoOpenApiFolderComponent.Cover:
                    if (openApiError == OpenApiFolderErrorCode.CoverOpen)
                    {
                        folder.State.Errors |= LantavoFinishingDeviceErrors.CoverOpen;
                    }
                    else
                    {
                        folder.State.Errors |= LantavoFinishingDeviceErrors.DeviceError;
                    }
                    break;
                case LantavoOpenApiFolderComponent.Jam:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.JamFailure;
                    break;
                case LantavoOpenApiFolderComponent.Dust:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.DustFailure;
                    break;
                case LantavoOpenApiFolderComponent.Binder:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.BinderFailure;
                    break;
                case LantavoOpenApiFolderComponent.Folding:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.FoldingFailure;
                    break;
                case LantavoOpenApiFolderComponent.Stacking:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.StackingFailure;
                    break;
                case LantavoOpenApiFolderComponent.TongueFeed:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.TongueFeed;
                    break;
                case LantavoOpenApiFolderComponent.None:
                    // see the error reporting above...
                    break;
                default:
                    LantavoTracer.TraceWarning("Undocumented folder error 3 ({0}) received error state {1}.", folderStatus.error_code_3, openApiError);
                    break;
            }
        }

        /// <summary>
        /// Builds a program entry from one folder program struct. Convert.ToInt32 throws
        /// OverflowException when program_number is outside the int range.
        /// </summary>
        public static LantavoOpenApiFolderProgramInfoEntry FolderProgramInfoToFolderProgramInfoEntry(DorrelorFolderProgramInfo program)
        {
            return new LantavoOpenApiFolderProgramInfoEntry
            {
                Number = System.Convert.ToInt32(program.program_number),
                Valid = program.valid,
                BindingMargin = program.binding_margin,
                PanelWidth = program.panel_width,
                CrossFoldLength = program.cross_fold_length,
                ProgramName = program.program_string
            };
        }

        /// <summary>
        /// Stores the folder status in the OpenAPI section twice: as translated values (component,
        /// online, full and empty flags) and as raw numeric codes. The raw codes keep bits that the
        /// translated flags drop.
        /// </summary>
        public static void FolderStatusToPrinterSpecific(DorrelorFolderStatus folderStatus, LantavoPrinterStatePrinterSpecificOpenApi printerSpecific)
        {
            if (printerSpecific == null)
            {
                throw new ArgumentNullException("printerSpecific");
            }
            printerSpecific.Folder.Status.ErrorCode1 = folderStatus.error_code_1;
            printerSpecific.Folder.Status.ErrorCode2 = folderStatus.error_code_2;
            printerSpecific.Folder.Status.ErrorCode3 = FolderStatusErrorCode3ToFolderComponent(folderStatus.error_code_3);
            printerSpecific.Folder.Status.Online = FolderStatusOnlineToFolderOnline(folderStatus.status_online);
            printerSpecific.Folder.Status.Full = FolderStatusFullToFolderFull(folderStatus.status_full);
            printerSpecific.Folder.Status.Empty = FolderStatusEmptyToFolderEmpty(folderStatus.status_empty);
            printerSpecific.Status.CodeFolderEmpty = System.Convert.ToInt64(folderStatus.status_empty, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeFolderFull = System.Convert.ToInt64(folderStatus.status_full, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeFolderOnline = System.Convert.ToInt64(folderStatus.status_online, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies every raw status code as its numeric value, then the current page id, the total
        /// and A to G counters, and the five preventive maintenance counters.
        /// </summary>
        public static void PrinterStatusToPrinterSpecific(DorrelorPrinterStatus printerStatus, LantavoPrinterStatePrinterSpecificOpenApi printerSpecific)
        {
            if (printerSpecific == null)
            {
                throw new ArgumentNullException("printerSpecific");
            }
            printerSpecific.Status.CodeError = System.Convert.ToInt64(printerStatus.cecall_code, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeDoorOpen = System.Convert.ToInt64(printerStatus.opcall_dooropen_code, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodePaperJam = System.Convert.ToInt64(printerStatus.opcall_paperjam_code, CultureInfo.InvariantCulture);
            printerSpecific.Status.Status = System.Convert.ToInt64(printerStatus.printer_status, CultureInfo.InvariantCulture);
            printerSpecific.Status.ReadyStatus = System.Convert.ToInt64(printerStatus.ready_status, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeAvailableUnit = System.Convert.ToInt64(printerStatus.available_unit, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeOpCall = System.Convert.ToInt64(printerStatus.opcall, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeOpCallSystem = System.Convert.ToInt64(printerStatus.opcall_system, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeOpCallToner = System.Convert.ToInt64(printerStatus.opcall_toner, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeOpCallWarning = System.Convert.ToInt64(printerStatus.warning, CultureInfo.InvariantCulture);
            printerSpecific.Status.CodeFolderConnectionStatus = System.Convert.ToInt64(printerStatus.folder_status, CultureInfo.InvariantCulture);

            // Guid.Empty is stored as an empty string. PrinterStatusToPrinterStateInfo relies on
            // this so that only a real page id adds the Printing activity.
            if (printerStatus.opcall_page_id == Guid.Empty)
            {
                printerSpecific.Status.CodePageId = string.Empty;
            }
            else
            {
                printerSpecific.Status.CodePageId = printerStatus.opcall_page_id.ToString();
            }

            printerSpecific.Counter.TotalCounter = printerStatus.total_counter;

            // Each counter takes its value and unit from the matching struct fields. The letter is
            // only used in the trace when the counter object is missing.
            SetCounter(printerSpecific.Counter.CounterA, printerStatus.counter_A, printerStatus.unit_counter_A, 'A');
            SetCounter(printerSpecific.Counter.CounterB, printerStatus.counter_B, printerStatus.unit_counter_B, 'B');
            SetCounter(printerSpecific.Counter.CounterC, printerStatus.counter_C, printerStatus.unit_counter_C, 'C');
            SetCounter(printerSpecific.Counter.CounterD, printerStatus.counter_D, printerStatus.unit_counter_D, 'D');
            SetCounter(printerSpecific.Counter.CounterE, printerStatus.counter_E, printerStatus.unit_counter_E, 'E');
            SetCounter(printerSpecific.Counter.CounterF, printerStatus.counter_F, printerStatus.unit_counter_F, 'F');
            SetCounter(printerSpecific.Counter.CounterG, printerStatus.counter_G, printerStatus.unit_counter_G, 'G');

            // Exactly five preventive maintenance counters are copied from pm_counter. A missing
            // counter object throws ArgumentException, after the earlier ones have already been
            // updated.
            for (int i = 0; i < 5; ++i)
            {
                var maintenanceCounter = printerSpecific.Counter.PreventiveMaintenance.ElementAtOrDefault(i);
                if (maintenanceCounter == null)
                {
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("MaintenanceCounter {0} not set", i), "printerSpecific");
                }
                maintenanceCounter.Value = printerStatus.pm_counter[i].counter;
                maintenanceCounter.Maximum = printerStatus.pm_counter[i].maximum;
            }
        }

        /// <summary>
        /// Builds the deck setting struct for one feeder. The paper width code comes from the
        /// loaded size's PrinterSpecificId, the media GUID from the media type and id, and the
        /// adjustment selection from the media slot. Any ArgumentException from these lookups
        /// (unparsable id, unknown slot, slot above maximumSlotNumber) is traced and rethrown as
        /// one ArgumentException for the feeder, with the cause as inner exception.
        /// </summary>
        public static DorrelorPrinterPaperDeckSetting DeckSetting(LantavoFeeder feeder, LantavoMediaTypeSlots mediaSlots, short maximumSlotNumber)
        {
            if (feeder == null)
            {
                throw new ArgumentNullException("feeder");
            }
            if (mediaSlots == null)
            {
                throw new ArgumentNullException("mediaSlots");
            }
            DorrelorPrinterPaperDeckSetting setting = new DorrelorPrinterPaperDeckSetting();
            // Marshal.SizeOf gives the unmanaged size from the struct's marshalling layout.
            setting.struct_size = System.Convert.ToUInt32(Marshal.SizeOf(setting));
            try
            {
                CODE_WIDTH codeWidth = PrinterSpecificIdToCodeWidth(feeder.LoadedMedia.MediaSize.PrinterSpecificId);
                setting.code_paper_width = codeWidth;
                setting.media_guid = LantavoPrinterStatePrinterSpecificOpenApi.MediaTypeAndIdToMediaGuid(
                    feeder.LoadedMedia.MediaTypeBidi.MediaTypeParameter,
                    feeder.LoadedMedia.MediaIdBidi.MediaId);
                setting.media_adjustment_selection = MediaTypeToMediaAdjustment(
                    feeder.LoadedMedia.MediaTypeBidi.MediaTypeParameter,
                    mediaSlots,
                    maximumSlotNumber);
            }
            catch (ArgumentException ex)
            {
                LantavoTracer.TraceExceptionMessageAndType(ex, "DeckSetting not translatable for feeder {0}", feeder.Index);
                throw new ArgumentException("Feeder setting not translatable", "feeder", ex);
            }
            return setting;
        }

        /// <summary>
        ///     Translates the page status from Open API to the adapter type.
        /// </summary>
        /// <param name="value">
        ///     The value received from Open API, that should be translated.
        /// </param>
        /// <returns>
        ///     The translated adapter type.
        /// </returns>
        public static LantavoPrinterJobStatusType OpenApiPageStatusToPrinterJobStatusType(CODE_PAGE_STATUS value)
        {
            // Maps each page state onto a job state. Deck problems (empty, wrong size or media,
            // not found) map to Stopped, and long-print restrictions on decks 1 to 5 map to
            // Canceling. Any other value throws ArgumentException.
            LantavoPrinterJobStatusType result;
            switch (value)
            {
                case CODE_PAGE_STATUS.kDeleted:
                    result = LantavoPrinterJobStatusType.Aborted;
                    break;
                case CODE_PAGE_STATUS.kPrinted:
                    result = LantavoPrinterJobStatusType.Completed;
                    break;
                case CODE_PAGE_STATUS.kPrinting:
                    result = LantavoPrinterJobStatusType.Processing;
                    break;
                case CODE_PAGE_STATUS.kBuffered:
                    result = LantavoPrinterJobStatusType.Held;
                    break;
                case CODE_PAGE_STATUS.kWaiting:
                    result = LantavoPrinterJobStatusType.Pending;
                    break;
                case CODE_PAGE_STATUS.kFolding:
                    result = LantavoPrinterJobStatusType.Finishing;
                    break;
                case CODE_PAGE_STATUS.kDeckIsEmpty:
                case CODE_PAGE_STATUS.kDeckDoesNotMatchSize:
                case CODE_PAGE_STATUS.kDeckDoesNotMatchMedia:
                case CODE_PAGE_STATUS.kDeckIsNotFound:
                    result = LantavoPrinterJobStatusType.Stopped;
                    break;
                case CODE_PAGE_STATUS.kDeck1RestrictedFromLongPrint:
                case CODE_PAGE_STATUS.kDeck2RestrictedFromLongPrint:
                case CODE_PAGE_STATUS.kDeck3RestrictedFromLongPrint:
                case CODE_PAGE_STATUS.kDeck4RestrictedFromLongPrint:
                case CODE_PAGE_STATUS.kDeck5RestrictedFromLongPrint:
                    result = LantavoPrinterJobStatusType.Canceling;
                    break;
                default:
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat(LantavoOpenApiResources.InvalidApiReturnValue, "page_status", value));
            }
            return result;
        }

        /// <summary>
        /// Converts a <see cref="LantavoOpenApiCounters"/> into the struct DorrelorPrinterCounterSetting.
        /// </summary>
        /// <param name="counter">
        /// The counter.
        /// </param>
        /// <returns>
        /// A struct DorrelorPrinterCounterSetting.
        /// </returns>
        public static DorrelorPrinterCounterSetting PrinterStateCounterToOpenApiCounter(LantavoOpenApiCounters counter)
        {
            // Builds the counter struct from the stored counters. Convert.ToUInt32 throws
            // OverflowException for values outside the unsigned 32-bit range. A null preventive
            // list is only traced and leaves all five pm_counter entries at 0; a shorter list
            // leaves its missing tail at 0.
            if (counter == null)
            {
                throw new ArgumentNullException("counter");
            }
            DorrelorPrinterCounterSetting result = new DorrelorPrinterCounterSetting
            {
                counter_A = System.Convert.ToUInt32(counter.CounterA.Value),
                counter_B = System.Convert.ToUInt32(counter.CounterB.Value),
                counter_C = System.Convert.ToUInt32(counter.CounterC.Value),
                counter_D = System.Convert.ToUInt32(counter.CounterD.Value),
                counter_E = System.Convert.ToUInt32(counter.CounterE.Value),
                counter_F = System.Convert.ToUInt32(counter.CounterF.Value),
                counter_G = System.Convert.ToUInt32(counter.CounterG.Value),
                total_counter = System.Convert.ToUInt32(counter.TotalCounter),
                pm_counter = new uint[5],
            };
            if (counter.PreventiveMaintenance == null)
            {
                LantavoTracer.TraceError("PreventiveMaintenance null");
            }
            else
            {
                for (int i = 0; i < 5; ++i)
                {
                    var source = counter.PreventiveMaintenance.ElementAtOrDefault(i);
                    if (source != null)
                    {
                        result.pm_counter[i] = System.Convert.ToUInt32(source.Value);
                    }
                }
            }
            // struct_size is taken from the finished struct.
            result.struct_size = System.Convert.ToUInt32(Marshal.SizeOf(result));

            return result;
        }

        /// <summary>
        ///     Translates a OpenApi data structure into a LantavoPrinterStateInfo.
        /// </summary>
        /// <param name="printerSetting">
        /// The data structure provided by the OpenApi.
        /// </param>
        /// <param name="stateInfo">
        /// The already created object into which the information of <paramref name="printerSetting">printerSetting</paramref> should be copied into.
        /// </param>
        public static void PrinterSettingToPrinterStateInfo(DorrelorPrinterSetting printerSetting, LantavoPrinterStateInfo stateInfo)
        {
            // Only the stacker's Installed flag is taken from the settings, and only when the
            // OpenAPI section exists; the kPeripheral_Stacker bit decides it.
            if (stateInfo == null)
            {
                throw new ArgumentNullException("stateInfo");
            }
            if (stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi != null)
            {
                var stacker = stateInfo.Stacker;
                if (stacker != null)
                {
                    stacker.Installed.Installed = printerSetting.peripheral_setting.HasFlag(CODE_PERIPHERAL_UNIT.kPeripheral_Stacker);
                }
                else
                {
                    LantavoTracer.TraceError("No stacker defined in state info");
                }
            }
        }

        #region PaperDeck Handling

        /// <summary>
        /// Returns the deck code for a feeder. The bypass feeder is recognized by its type; other
        /// feeders cast their index, which must lie in 1..7. Example: Index 3 gives (CODE_DECK)3,
        /// while Index 0 or 8 on a non-bypass feeder throws ArgumentException.
        /// </summary>
        public static CODE_DECK DeckCode(LantavoFeeder feeder)
        {
            if (feeder == null)
            {
                throw new ArgumentNullException("feeder");
            }
            if (feeder.Type == LantavoFeederType.BypassFeeder)
            {
                return CODE_DECK.kBypassDeck;
            }
            // The non-short-circuit | evaluates both comparisons; on booleans it gives the same
            // result as ||.
            if ((feeder.Index < 1) | (feeder.Index > 7))
            {
                throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("Feeder index {0} out of range [1..7]", feeder.Index));
            }
            return (CODE_DECK)(int)feeder.Index;
        }

        /// <summary>
        /// Copies the time, the length and the per-deck enable flags from the printer struct. The
        /// deck list is cleared and refilled, so it mirrors the reported array in order. A null
        /// list is first created through EnsureCollectionPropertiesCreated.
        /// </summary>
        public static void MediaQualityControlSettingToPrinterStateInfo(DorrelorPrinterMediaQualityControlSetting mediaQualityControlSetting, LantavoOpenApiSetting openApiSetting)
        {
            if (openApiSetting == null)
            {
                throw new ArgumentNullException("openApiSetting");
            }
            openApiSetting.MediaQualityControlTime = mediaQualityControlSetting.time_media_qc;
            openApiSetting.MediaQualityControlLength = mediaQualityControlSetting.media_qc_length;
            if (openApiSetting.MediaQualityControlForDeck == null)
            {
                LantavoTracer.TraceWarning("OpenApiSetting without MediaQualityControlForDeck encountered!");
                openApiSetting.EnsureCollectionPropertiesCreated();
            }
            openApiSetting.MediaQualityControlForDeck.Clear();
            foreach (var item in mediaQualityControlSetting.is_enable_media_qc_deck)
            {
                openApiSetting.MediaQualityControlForDeck.Add(item);
            }
        }

        /// <summary>
        /// Builds the struct with eight deck flags. List entries beyond its end become false
        /// through ElementAtOrDefault, and entry 0 is forced to false whatever the setting holds.
        /// Example: the list [true, true, false] gives [false, true, false, false, false, false,
        /// false, false].
        /// </summary>
        public static DorrelorPrinterMediaQualityControlSetting MediaQualityControlSettingFromPrinterSpecific(LantavoOpenApiSetting setting)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }
            DorrelorPrinterMediaQualityControlSetting mediaQualityControlSetting = new DorrelorPrinterMediaQualityControlSetting
            {
                media_qc_length = setting.MediaQualityControlLength,
                time_media_qc = setting.MediaQualityControlTime,
                is_enable_media_qc_deck = new bool[8],
            };
            for (int i = 0; i < 8; ++i)
            {
                mediaQualityControlSetting.is_enable_media_qc_deck[i] = setting.MediaQualityControlForDeck.ElementAtOrDefault(i);
            }

            mediaQualityControlSetting.is_enable_media_qc_deck[0] = false;
            mediaQualityControlSetting.struct_size = System.Convert.ToUInt32(Marshal.SizeOf(mediaQualityControlSetting));
            return mediaQualityControlSetting;
        }
        #endregion

        /// <summary>
        /// Combines the folder error codes into a single folder error value
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The translated <see cref="OpenApiFolderErrorCode"/>
        /// </returns>
        internal static OpenApiFolderErrorCode FolderErrorCode(DorrelorFolderStatus data)
        {
            // Packs the three codes from high to low in the order error_code_3, error_code_1,
            // error_code_2. For example, codes 3 = 1, 1 = 2 and 2 = 5 give 0x010205.
            // OpenApiFolderErrorCode values are compared in this 3, 1, 2 layout.
            return (OpenApiFolderErrorCode)((data.error_code_3 << 16) | (data.error_code_1 << 8) | data.error_code_2);
        }

        internal static LantavoOpenApiFolderComponent FolderStatusErrorCode3ToFolderComponent(byte errorCode3)
        {
            LantavoOpenApiFolderComponent result;
            // Values 0 to 7 map to a component. Anything higher is Undefined, which
            // FolderStatusToFolder traces without setting an error.
            switch (errorCode3)
            {
                case 0:
                    result = LantavoOpenApiFolderComponent.None;
                    break;
                case 1:
                    result = LantavoOpenApiFolderComponent.Cover;
                    break;
                case 2:
                    result = LantavoOpenApiFolderComponent.Jam;
                    break;
                case 3:
                    result = LantavoOpenApiFolderComponent.Dust;
                    break;
                case 4:
                    result = LantavoOpenApiFolderComponent.Binder;
                    break;
                case 5:
                    result = LantavoOpenApiFolderComponent.Folding;
                    break;
                case 6:
                    result = LantavoOpenApiFolderComponent.Stacking;
                    break;
                case 7:
                    result = LantavoOpenApiFolderComponent.TongueFeed;
                    break;
                default:
                    result = LantavoOpenApiFolderComponent.Undefined;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets a single counter
        /// </summary>
        /// <param name="counter">
        /// The counter to set.
        /// </param>
        /// <param name="counterValue">
        /// The counter value from AdaptorAPI counter struct.
        /// </param>
        /// <param name="counterUnit">
        /// The counter unit from AdaptorAPI counter struct.
        /// </param>
        /// <param name="counterName">
        /// The counter name as displayed in the LantavoOpenApiCounters struct's member name.
        /// </param>
        private static void SetCounter(LantavoOpenApiCounter counter, uint counterValue, CODE_COUNTER_UNIT counterUnit, char counterName)
        {
            // A missing counter object is traced rather than thrown, so one absent counter does
            // not stop the others from being set.
            if (counter != null)
            {
                counter.Value = counterValue;
                counter.Unit = System.Convert.ToInt64(counterUnit, CultureInfo.InvariantCulture);
            }
            else
            {
                LantavoTracer.TraceError("Counter{0} not set in printerStateInfo", counterName);
            }
        }

        /// <summary>
        /// Gets the MaximumMediaAdjustment from the stateInfo's printer specific section or the default value 25 otherwise.
        /// </summary>
        /// <param name="stateInfo">
        /// The printer state.
        /// </param>
        /// <returns>
        /// The maximum media adjustment.
        /// </returns>
        private static short GetMaximumMediaAdjustment(LantavoPrinterStateInfo stateInfo)
        {
            // 25 is used only when the state has no OpenAPI section. Otherwise the value that
            // section holds is returned, normally the one written by
            // PrinterCapabilitiesToPrinterStateInfo.
            const short maximumMediaAdjustment = 25;
            LantavoPrinterStatePrinterSpecificOpenApi openApi = stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
            return openApi != null ? openApi.Status.MaximumMediaAdjustment : maximumMediaAdjustment;
        }

        private static void CodeJamToStateInfo(
            CODE_JAM codeJam,
            LantavoPrinterStateInfo stateInfo,
            LantavoStacker stacker,
            LantavoExitTray exitTrayMain,
            LantavoExitTray exitTrayTop,
            LantavoExitTray exitTrayRear)
        {
            // Any jam bit sets the printer Jam error. Stacker and exit bits add device flags:
            // kJamExit gives no location, so every exit tray present is flagged, while
            // kJamExitRear and kJamExitTop flag only their own tray. Deck jam bits add only the
            // printer flag here; the feeders got them in PrinterStatusToFeeder.
            if (codeJam != CODE_JAM.None)
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.Jam;
                if (codeJam.HasFlag(CODE_JAM.kJamStacker) && stacker != null)
                {
                    stacker.State.Errors |= LantavoFinishingDeviceErrors.PaperJam;
                }
                if (codeJam.HasFlag(CODE_JAM.kJamExit))
                {
                    // In this case the location of the jam is not known; it's somewhere in the path
                    if (exitTrayTop != null)
                    {
                        exitTrayTop.State.Errors |= LantavoExitTrayErrors.PaperJam;
                    }
                    if (exitTrayRear != null)
                    {
                        exitTrayRear.State.Errors |= LantavoExitTrayErrors.PaperJam;
                    }
                    if (exitTrayMain != null)
                    {
                        exitTrayMain.State.Errors |= LantavoExitTrayErrors.PaperJam;
                    }
                }
                if (codeJam.HasFlag(CODE_JAM.kJamExitRear) && exitTrayRear != null)
                {
                    exitTrayRear.State.Errors |= LantavoExitTrayErrors.PaperJam;
                }
                if (codeJam.HasFlag(CODE_JAM.kJamExitTop) && exitTrayTop != null)
                {
                    exitTrayTop.State.Errors |= LantavoExitTrayErrors.PaperJam;
                }
            }
        }

        private static void FolderStateToFolder(
            DorrelorPrinterStatus printerStatus,
            LantavoFolder folder)
        {
            // Adds folder flags by connection state on top of whatever is already set. Trying to
            // go online and online both count as waiting for the user. Not activated and connected
            // add nothing, and an unknown value throws ArgumentException.
            switch (printerStatus.folder_status)
            {
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsTryingToConnection:
                    folder.State.Activities |= LantavoFinishingDeviceActivity.Initializing;
                    break;
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsTryingToOnline:
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsOnline:
                    folder.State.Activities |= LantavoFinishingDeviceActivity.WaitingForUserInteraction;
                    break;
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsNotConnected:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.CommunicationFailed;
                    break;
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsConnectionError:
                    folder.State.Errors |= LantavoFinishingDeviceErrors.DeviceError;
                    break;
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsNotActivated:
                case CODE_FOLDER_CONNECTION_STATUS.kFolderStatusIsConnected:
                    break;
                default:
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat(LantavoOpenApiResources.InvalidApiReturnValue, "folder_status", printerStatus.folder_status));
            }
        }

        private static void PrinterStatusToFeeder(
            DorrelorPrinterStatus printerStatus,
            IEnumerable<LantavoFeeder> feeders,
            LantavoMediaTypeSlots mediaSlots,
            short maximumSlotNumber,
            LantavoOpenApiFeederInfo feederInfo)
        {
            // Rebuilds the feeder errors and warnings in four steps. All feeders are cleared and
            // indexed by Index first. Then near-empty warnings, jam bits and door bits are
            // applied, and each feeder's deck info is read last.
            List<int> paperJams = new List<int>();
            List<int> doorOpens = new List<int>();
            var feederDictionary = new Dictionary<uint, LantavoFeeder>();

            foreach (var feeder in feeders)
            {
                // Assigning by key keeps the last feeder when an index appears twice, instead of
                // throwing.
                feederDictionary[feeder.Index] = feeder;
                feeder.State.Errors = LantavoFeederErrors.None;
                feeder.State.Warnings = LantavoFeederWarnings.None;
            }
            // The near-empty bits address feeders 1 to 5 directly by Index. Single throws
            // InvalidOperationException when the state has no feeder, or more than one, with that
            // index.
            if (printerStatus.warning.HasFlag(CODE_WARNING.kPaperNearEmptyDeck1))
            {
                feeders.Single(x => x.Index == 1).State.Warnings |= LantavoFeederWarnings.PaperNearEmpty;
            }

            if (printerStatus.warning.HasFlag(CODE_WARNING.kPaperNearEmptyDeck2))
            {
                feeders.Single(x => x.Index == 2).State.Warnings |= LantavoFeederWarnings.PaperNearEmpty;
            }

            if (printerStatus.warning.HasFlag(CODE_WARNING.kPaperNearEmptyDeck3))
            {
                feeders.Single(x => x.Index == 3).State.Warnings |= LantavoFeederWarnings.PaperNearEmpty;
            }

            if (printerStatus.warning.HasFlag(CODE_WARNING.kPaperNearEmptyDeck4))
            {
                feeders.Single(x => x.Index == 4).State.Warnings |= LantavoFeederWarnings.PaperNearEmpty;
            }

            if (printerStatus.warning.HasFlag(CODE_WARNING.kPaperNearEmptyDeck5))
            {
                feeders.Single(x => x.Index == 5).State.Warnings |= LantavoFeederWarnings.PaperNearEmpty;
            }

            // Jam and door bits are first collected as deck numbers, with 0 standing for the
            // bypass deck, and are resolved through the feeder info below.
            if (printerStatus.opcall_paperjam_code.HasFlag(CODE_JAM.kJamDeck1))
            {
                paperJams.Add(1);
            }

            if (printerStatus.opcall_paperjam_code.HasFlag(CODE_JAM.kJamDeck2))
            {
                paperJams.Add(2);
            }

            if (printerStatus.opcall_paperjam_code.HasFlag(CODE_JAM.kJamDeck3))
            {
                paperJams.Add(3);
            }

            if (printerStatus.opcall_paperjam_code.HasFlag(CODE_JAM.kJamDeck4))
            {
                paperJams.Add(4);
            }

            if (printerStatus.opcall_paperjam_code.HasFlag(CODE_JAM.kJamDeck5))
            {
                paperJams.Add(5);
            }

            if (printerStatus.opcall_paperjam_code.HasFlag(CODE_JAM.kJamBypassDeck))
            {
                paperJams.Add(0);
            }

            if (printerStatus.opcall_dooropen_code.HasFlag(CODE_DOOROPEN.kOpenBypassDeck))
            {
                doorOpens.Add(0);
            }

            if (printerStatus.opcall_dooropen_code.HasFlag(CODE_DOOROPEN.kOpenDeck1))
            {
                doorOpens.Add(1);
            }

            if (printerStatus.opcall_dooropen_code.HasFlag(CODE_DOOROPEN.kOpenDeck2))
            {
                doorOpens.Add(2);
            }

            if (printerStatus.opcall_dooropen_code.HasFlag(CODE_DOOROPEN.kOpenDeck3))
            {
                doorOpens.Add(3);
            }

            if (printerStatus.opcall_dooropen_code.HasFlag(CODE_DOOROPEN.kOpenDeck4))
            {
                doorOpens.Add(4);
            }

            if (printerStatus.opcall_dooropen_code.HasFlag(CODE_DOOROPEN.kOpenDeck5))
            {
                doorOpens.Add(5);
            }

            // A deck number reaches feeders through the printer-specific entries whose Deck equals
            // it. One deck can therefore flag several feeders, and a deck without an entry flags
            // none. Single throws if an entry's Index has no matching feeder.
            foreach (var deck in paperJams)
            {
                foreach (var feederInfoEntry in feederInfo.Feeder.Where(x => (int)x.Deck == deck))
                {
                    var feeder = feeders.Single(x => x.Index == feederInfoEntry.Index);
                    feeder.State.Errors |= LantavoFeederErrors.PaperJam;
                }
            }

            foreach (var deck in doorOpens)
            {
                foreach (var feederInfoEntry in feederInfo.Feeder.Where(x => (int)x.Deck == deck))
                {
                    var feeder = feeders.Single(x => x.Index == feederInfoEntry.Index);
                    feeder.State.Errors |= LantavoFeederErrors.CoverOpen;
                }
            }

            // Eagerly extract all feeder information; we don't know which feeder(s)
            // we're printing to, so we need all values
            for (uint i = 0; i <= 7; i++)
            {
                LantavoFeeder feeder;
                if (feederDictionary.TryGetValue(i, out feeder))
                {
                    PaperDeckInfoToFeeder(printerStatus.paperdeck[i], feeder, mediaSlots, maximumSlotNumber);
                }
            }
        }

        private static void PrinterStatusToCartridges(
            DorrelorPrinterStatus printerStatus,
            LantavoPrinterStateInfo stateInfo)
        {
            // Black must be configured exactly once, because Single throws otherwise; cyan,
            // magenta and yellow are optional. toner_level positions 0 to 3 are black, cyan,
            // magenta and yellow. Each cartridge present has its flags reset before the level and
            // op call bits are applied.
            var colorantCartridges = stateInfo.ColorantCartridges;
            var blackCartridge = colorantCartridges.Single(x => x.Color.Color == LantavoColorantColor.BlackColorant);
            blackCartridge.State.Errors = LantavoCartridgeErrors.None;
            blackCartridge.State.Warnings = LantavoCartridgeWarnings.None;

            // A toner level above 100 throws ArgumentException here. That stops the rest of the
            // status translation, including the remaining cartridges.
            TonerLevelToColorantCartridge(printerStatus.toner_level[0], blackCartridge);
            OpCallAndStatusToColorantCartridge(printerStatus, OpenApiColorCode.Black, blackCartridge);

            var cyanCartridge = colorantCartridges.SingleOrDefault(x => x.Color.Color == LantavoColorantColor.CyanColorant);
            if (cyanCartridge != null)
            {
                cyanCartridge.State.Errors = LantavoCartridgeErrors.None;
                cyanCartridge.State.Warnings = LantavoCartridgeWarnings.None;
                TonerLevelToColorantCartridge(printerStatus.toner_level[1], cyanCartridge);
                OpCallAndStatusToColorantCartridge(printerStatus, OpenApiColorCode.Cyan, cyanCartridge);
            }
            var magentaCartridge = colorantCartridges.SingleOrDefault(x => x.Color.Color == LantavoColorantColor.MagentaColorant);
            if (magentaCartridge != null)
            {
                magentaCartridge.State.Errors = LantavoCartridgeErrors.None;
                magentaCartridge.State.Warnings = LantavoCartridgeWarnings.None;
                TonerLevelToColorantCartridge(printerStatus.toner_level[2], magentaCartridge);
                OpCallAndStatusToColorantCartridge(printerStatus, OpenApiColorCode.Magenta, magentaCartridge);
            }
            var yellowCartridge = colorantCartridges.SingleOrDefault(x => x.Color.Color == LantavoColorantColor.YellowColorant);
            if (yellowCartridge != null)
            {
                yellowCartridge.State.Errors = LantavoCartridgeErrors.None;
                yellowCartridge.State.Warnings = LantavoCartridgeWarnings.None;
                TonerLevelToColorantCartridge(printerStatus.toner_level[3], yellowCartridge);
                OpCallAndStatusToColorantCartridge(printerStatus, OpenApiColorCode.Yellow, yellowCartridge);
            }

            // Printer-level errors and warnings are ORs over every colorant cartridge, taken after
            // all of them have been updated.
            if (stateInfo.ColorantCartridges.Any(x => x.State.Errors.HasFlag(LantavoCartridgeErrors.Empty)))
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.ColorantOutError;
            }
            if (stateInfo.ColorantCartridges.Any(x => x.State.Errors.HasFlag(LantavoCartridgeErrors.Missing)))
            {
                stateInfo.State.Errors |= LantavoPrinterErrors.NoColorantCartridge;
            }
            if (stateInfo.ColorantCartridges.Any(x => x.State.Warnings.HasFlag(LantavoCartridgeWarnings.NearEmpty)))
            {
                stateInfo.State.Warnings |= LantavoPrinterWarnings.ColorantOutWarning;
            }
        }

        /// <summary>
        /// Per-color toner bits, used by OpCallAndStatusToColorantCartridge. In this table and the
        /// next three, process 1 to 4 stand for black, cyan, magenta and yellow. Each table holds
        /// only these four colors, so its indexer throws KeyNotFoundException for any other key.
        /// </summary>
        private static readonly Dictionary<OpenApiColorCode, CODE_OP_CALL_TONER> _opCallTonerForTonerEmpty = new Dictionary<OpenApiColorCode, CODE_OP_CALL_TONER>
        {
            { OpenApiColorCode.Black, CODE_OP_CALL_TONER.kTonerEmptyProcess1 },
            { OpenApiColorCode.Cyan, CODE_OP_CALL_TONER.kTonerEmptyProcess2 },
            { OpenApiColorCode.Magenta, CODE_OP_CALL_TONER.kTonerEmptyProcess3 },
            { OpenApiColorCode.Yellow, CODE_OP_CALL_TONER.kTonerEmptyProcess4 }
        };

        private static readonly Dictionary<OpenApiColorCode, CODE_OP_CALL_TONER> _opCallTonerForTonerMissing = new Dictionary<OpenApiColorCode, CODE_OP_CALL_TONER>
        {
            { OpenApiColorCode.Black, CODE_OP_CALL_TONER.kNoTonerBottleProcess1 },
            { OpenApiColorCode.Cyan, CODE_OP_CALL_TONER.kNoTonerBottleProcess2 },
            { OpenApiColorCode.Magenta, CODE_OP_CALL_TONER.kNoTonerBottleProcess3 },
            { OpenApiColorCode.Yellow, CODE_OP_CALL_TONER.kNoTonerBottleProcess4 }
        };

        /// <summary>
        /// Setup errors are read from the opcall mask, not from opcall_toner.
        /// </summary>
        private static readonly Dictionary<OpenApiColorCode, CODE_OP_CALL> _opCallTonerForTonerSetupError = new Dictionary<OpenApiColorCode, CODE_OP_CALL>
        {
            { OpenApiColorCode.Black, CODE_OP_CALL.kTonerSetupError_1 },
            { OpenApiColorCode.Cyan, CODE_OP_CALL.kTonerSetupError_2 },
            { OpenApiColorCode.Magenta, CODE_OP_CALL.kTonerSetupError_3 },
            { OpenApiColorCode.Yellow, CODE_OP_CALL.kTonerSetupError_4 }
        };

        /// <summary>
        /// Near-empty is read from the warning mask.
        /// </summary>
        private static readonly Dictionary<OpenApiColorCode, CODE_WARNING> _codeWarningForTonerNearlyEmpty = new Dictionary<OpenApiColorCode, CODE_WARNING>
        {
            { OpenApiColorCode.Black, CODE_WARNING.kTonerNearEmptyProcess1 },
            { OpenApiColorCode.Cyan, CODE_WARNING.kTonerNearEmptyProcess2 },
            { OpenApiColorCode.Magenta, CODE_WARNING.kTonerNearEmptyProcess3 },
            { OpenApiColorCode.Yellow, CODE_WARNING.kTonerNearEmptyProcess4 }
        };

        private static void OpCallAndStatusToColorantCartridge(
            DorrelorPrinterStatus printerStatus,
            OpenApiColorCode color,
            LantavoColorantCartridge cartridge)
        {
            // kTonerEmpty carries no color. When it is set, every cartridge passed through this
            // method is marked Empty.
            if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kTonerEmpty))
            {
                cartridge.State.Errors |= LantavoCartridgeErrors.Empty;
            }

            if (printerStatus.opcall_toner.HasFlag(_opCallTonerForTonerEmpty[color]))
            {
                cartridge.State.Errors |= LantavoCartridgeErrors.Empty;
            }

            if (printerStatus.opcall_toner.HasFlag(_opCallTonerForTonerMissing[color]))
            {
                cartridge.State.Errors |= LantavoCartridgeErrors.Missing;
            }

            if (printerStatus.warning.HasFlag(_codeWarningForTonerNearlyEmpty[color]))
            {
                cartridge.State.Warnings |= LantavoCartridgeWarnings.NearEmpty;
            }

            if (printerStatus.opcall.HasFlag(_opCallTonerForTonerSetupError[color]))
            {
                cartridge.State.Errors |= LantavoCartridgeErrors.HardwareFailure;
            }
        }

        private static void PrinterStatusToWasteCartridge(
            DorrelorPrinterStatus printerStatus,
            LantavoPrinterStateInfo stateInfo)
        {
            // Only the first waste cartridge is updated. A missing box takes precedence:
            // kWasteTonerFull is not checked when kNoWasteTonerBox is set.
            var wasteCartridge = stateInfo.WasteCartridges.FirstOrDefault();
            if (wasteCartridge != null)
            {
                wasteCartridge.State.Errors = LantavoCartridgeErrors.None;
                wasteCartridge.State.Warnings = LantavoCartridgeWarnings.None;

                if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kNoWasteTonerBox))
                {
                    wasteCartridge.State.Errors |= LantavoCartridgeErrors.Missing;
                }
                else
                {
                    if (printerStatus.opcall.HasFlag(CODE_OP_CALL.kWasteTonerFull))
                    {
                        wasteCartridge.State.Errors |= LantavoCartridgeErrors.Full;
                    }
                }

                if (printerStatus.warning.HasFlag(CODE_WARNING.kWasteTonerNearFull))
                {
                    wasteCartridge.State.Warnings |= LantavoCartridgeWarnings.NearFull;
                }

                // The printer-level flags are ORs over all waste cartridges, including any this
                // method does not reset.
                if (stateInfo.WasteCartridges.Any(x => x.State.Errors.HasFlag(LantavoCartridgeErrors.Full)))
                {
                    stateInfo.State.Errors |= LantavoPrinterErrors.WasteTonerFull;
                }

                if (stateInfo.WasteCartridges.Any(x => x.State.Errors.HasFlag(LantavoCartridgeErrors.Missing)))
                {
                    stateInfo.State.Errors |= LantavoPrinterErrors.WasteTonerOut;
                }
            }
        }

        private static void PrinterStatusToWebCleanerCartridge(
            DorrelorPrinterStatus printerStatus,
            LantavoPrinterStateInfo stateInfo)
        {
            // A web cleaner cartridge is created and added when the state has none, so the state
            // contains one from then on.
            var webCartridge = stateInfo.ExtraCartridges.FirstOrDefault(x => x.Type == LantavoExtraCartridgeType.WebCleanerCartridge);
            if (webCartridge == null)
            {
                webCartridge = new LantavoExtraCartridge { Type = LantavoExtraCartridgeType.WebCleanerCartridge };
                webCartridge.State.UpdateMode = LantavoUpdateMode.ForPollAndEvent;
                stateInfo.ExtraCartridges.Add(webCartridge);
            }
            if (webCartridge != null)
            {
                webCartridge.State.Errors = LantavoCartridgeErrors.None;
                webCartridge.State.Warnings = LantavoCartridgeWarnings.None;

                // Out of web is a CE call value. The same code also becomes a general DeviceError
                // in PrinterStatusToPrinterStateInfo.
                if (printerStatus.cecall_code == CODE_CE_CALL.kErrorOutOfWeb)
                {
                    webCartridge.State.Errors |= LantavoCartridgeErrors.Empty;
                }

                if (printerStatus.warning.HasFlag(CODE_WARNING.kWebNearEmpty))
                {
                    webCartridge.State.Warnings |= LantavoCartridgeWarnings.NearEmpty;
                }

                // Any extra cartridge with Empty or NearEmpty sets these printer flags, not only
                // the web cleaner.
                if (stateInfo.ExtraCartridges.Any(x => x.State.Errors.HasFlag(LantavoCartridgeErrors.Empty)))
                {
                    stateInfo.State.Errors |= LantavoPrinterErrors.WebCleanerCartridgeOut;
                }

                if (stateInfo.ExtraCartridges.Any(x => x.State.Warnings.HasFlag(LantavoCartridgeWarnings.NearEmpty)))
                {
                    stateInfo.State.Warnings |= LantavoPrinterWarnings.WebCleanerCartridgeWasteBoxNearFull;
                }
            }
        }

        /// <summary>
        ///     Translates the printer status bits into
        ///     the equivalent printer activity bits.
        /// </summary>
        /// <param name="printerStatus">
        /// Bitflags of CODE_PRINTER_STATUS. These
        ///     reflect the current activities, like printing
        ///     and temperature changes.
        /// </param>
        /// <param name="state">
        /// The <see cref="LantavoPrinterStateBidi"/> that will be changed
        /// </param>
        private static void CodePrinterStatusToPrinterActivity(CODE_PRINTER_STATUS printerStatus, LantavoPrinterStateBidi state)
        {
            // Activities are rebuilt from zero by testing every defined CODE_PRINTER_STATUS member
            // against the mask. The online, busy, toner-setup-permission and stacker bits add no
            // activity; the stacker bit is used for the stacker's Installed flag instead.
            state.Activities = LantavoPrinterActivities.None;
            foreach (CODE_PRINTER_STATUS flag in Enum.GetValues(typeof(CODE_PRINTER_STATUS)))
            {
                if (printerStatus.HasFlag(flag))
                {
                    switch (flag)
                    {
                        case CODE_PRINTER_STATUS.kStatusOnline:
                        case CODE_PRINTER_STATUS.kStatusBusy:
                        case CODE_PRINTER_STATUS.kStatusAllowTonerSetup:
                        case CODE_PRINTER_STATUS.kStatusStacker:
                            // Nothing to do
                            break;
                        case CODE_PRINTER_STATUS.kStatusWarmingup:
                            state.Activities |= LantavoPrinterActivities.WarmingUp;
                            break;
                        case CODE_PRINTER_STATUS.kStatusPaperFeeding:
                            state.Activities |= LantavoPrinterActivities.Feeding;
                            break;
                        case CODE_PRINTER_STATUS.kStatusPrinting:
                            state.Activities |= LantavoPrinterActivities.Printing;
                            break;
                        case CODE_PRINTER_STATUS.kStatusTestPrinting:
                            state.Activities |= LantavoPrinterActivities.TestPrinting;
                            break;
                        case CODE_PRINTER_STATUS.KStatusSleeping:
                            state.Activities |= LantavoPrinterActivities.Sleeping;
                            break;
                        case CODE_PRINTER_STATUS.KStatusServicemode:
                            state.Activities |= LantavoPrinterActivities.ServiceMode;
                            break;
                        case CODE_PRINTER_STATUS.kStatusCleaning:
                            state.Activities |= LantavoPrinterActivities.ExecutingAutomaticCleaning;
                            break;
                        case CODE_PRINTER_STATUS.kStatusAlignment:
                            state.Activities |= LantavoPrinterActivities.DensityAdjustment;
                            break;
                        case CODE_PRINTER_STATUS.kStatusTonerSetup:
                            state.Activities |= LantavoPrinterActivities.TonerSetup;
                            break;
                        case CODE_PRINTER_STATUS.kStatusBypassDeckMode:
                            state.Activities |= LantavoPrinterActivities.BypassDeckMode;
                            break;
                        case CODE_PRINTER_STATUS.kStatusReqDeckSetting:
                            state.Activities |= LantavoPrinterActivities.RequestSetting;
                            break;
                        case CODE_PRINTER_STATUS.kStatusChangeTemp:
                            state.Activities |= LantavoPrinterActivities.TemperatureChanging;
                            break;
                        case CODE_PRINTER_STATUS.kStatusAutoTriming:
                            state.Activities |= LantavoPrinterActivities.AutomaticTrimming;
                            break;
                    }
                }
            }
        }

        private static void TonerLevelToColorantCartridge(short tonerLevel, LantavoColorantCartridge cartridge)
        {
            if (cartridge == null)
            {
                throw new ArgumentNullException("cartridge");
            }

            // Levels above 100 throw ArgumentException after UniqueIdentifierChanged is set.
            // Levels 0 to 100 are percentages, so 37 gives Level 37 in Percent. A negative level
            // stores 0 with Unit Unknown.
            if (tonerLevel > 100)
            {
                cartridge.State.Warnings |= LantavoCartridgeWarnings.UniqueIdentifierChanged;
                throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat(LantavoOpenApiResources.InvalidApiReturnValue, "toner_level", tonerLevel));
            }

            if (tonerLevel >= 0)
            {
                cartridge.Level.Unit = LantavoCartridgeUnit.Percent;
                cartridge.Level.Level = (double)tonerLevel;
            }
            else
            {
                cartridge.Level.Unit = LantavoCartridgeUnit.Unknown;
                cartridge.Level.Level = 0;
            }
        }

        /// <summary>
        /// Reads one deck's status into its feeder: empty and size errors, remaining sheets, media
        /// type and id, cut sheet or roll, and paper width. It then checks the width code and the
        /// media slot against what the feeder is configured with, and flags UnknownMedia on any
        /// mismatch.
        /// </summary>
        private static void PaperDeckInfoToFeeder(
                    DorrelorPrinterPaperDeckInfo paperDeckInfo,
                    LantavoFeeder feeder,
                    LantavoMediaTypeSlots mediaSlots,
                    short maximumSlotNumber)
        {
            if (feeder == null)
            {
                throw new ArgumentNullException("feeder");
            }
            if (mediaSlots == null)
            {
                throw new ArgumentNullException("mediaSlots");
            }

            if (!feeder.Installed.Installed)
            {
                // feeder not installed, therefore ignoring
                return;
            }

            // The low 16 bits hold the status flags and the high 16 bits the sheet balance:
            // 0x00640005 gives flags 0x0005 and a balance of 100.
            var paperDeckStatus = (CODE_PAPERDECK_STATUS)(paperDeckInfo.paperdeck_status & 0xFFFF);

            // A deck that has not been checked only gets NotChecked. The empty, size and balance
            // values are then left as they were.
            if (paperDeckStatus.HasFlag(CODE_PAPERDECK_STATUS.DeckNotChecked))
            {
                // Deck not checked; value unknown
                feeder.State.Warnings |= LantavoFeederWarnings.NotChecked;
            }
            else
            {
                // An empty deck is reported before a width mismatch, and only one of these two
                // errors is set.
                if (!paperDeckStatus.HasFlag(CODE_PAPERDECK_STATUS.PaperNotEmpty))
                {
                    feeder.State.Errors |= LantavoFeederErrors.Empty;
                }
                else if (!paperDeckStatus.HasFlag(CODE_PAPERDECK_STATUS.PaperWidthValid))
                {
                    feeder.State.Errors |= LantavoFeederErrors.DoesNotMatchSize;
                }

                var balanceValues = paperDeckInfo.paperdeck_status >> 16;

                // Without a valid balance the unit becomes Unknown, but Value keeps its previous
                // number.
                if (paperDeckStatus.HasFlag(
                    CODE_PAPERDECK_STATUS.BalanceValid))
                {
                    feeder.LoadedMedia.RemainingPaper.Unit = LantavoFeederUnit.Sheets;
                    feeder.LoadedMedia.RemainingPaper.Value = balanceValues;
                }
                else
                {
                    feeder.LoadedMedia.RemainingPaper.Unit = LantavoFeederUnit.Unknown;
                }
            }

            string mediaType;
            string mediaId;
            // The media GUID is decoded into type and id and compared with the values the feeder
            // held before this call. Those values are read before the lines below overwrite them.
            LantavoPrinterStatePrinterSpecificOpenApi.MediaGuidToMediaTypeAndId(paperDeckInfo.media_guid, out mediaType, out mediaId);
            string loadedMediaType = feeder.LoadedMedia.MediaTypeBidi.MediaTypeParameter;
            string loadedMediaId = feeder.LoadedMedia.MediaIdBidi.MediaId;

            if (mediaType != loadedMediaType || mediaId != loadedMediaId)
            {
                // Return media id from media_guid does not match values from get_media_type/get_media_id
                feeder.State.Warnings |= LantavoFeederWarnings.UnknownMedia;
                var computedMediaGuid = LantavoPrinterStatePrinterSpecificOpenApi.MediaTypeAndIdToMediaGuid(
                    loadedMediaType,
                    loadedMediaId);
                LantavoTracer.TraceWarning("media_guid for feeder {0} returned {1} instead of {2}", feeder.Name, paperDeckInfo.media_guid, computedMediaGuid);
            }

            // Type and id are replaced only in ForPollAndEvent mode. In other modes the configured
            // values stay, and a mismatch remains only a warning.
            if (feeder.LoadedMedia.MediaTypeBidi.UpdateMode == LantavoUpdateMode.ForPollAndEvent)
            {
                feeder.LoadedMedia.MediaTypeBidi.MediaTypeParameter = mediaType;
            }
            if (feeder.LoadedMedia.MediaIdBidi.UpdateMode == LantavoUpdateMode.ForPollAndEvent)
            {
                feeder.LoadedMedia.MediaIdBidi.MediaId = mediaId;
            }

            // The feeder type switches between tray and roll according to the CutSheetLoaded bit;
            // the bypass feeder keeps its type. For roll stock, Y is set to 99999, and only when
            // the size is in ForPollAndEvent mode.
            if (feeder.Type != LantavoFeederType.BypassFeeder)
            {
                if (paperDeckStatus.HasFlag(CODE_PAPERDECK_STATUS.CutSheetLoaded))
                {
                    if (feeder.LoadedMedia.MediaSize.UpdateMode == LantavoUpdateMode.ForPollAndEvent)
                    {
                        feeder.LoadedMedia.MediaSize.CutType = LantavoMediaCutType.CutSheet;
                    }
                    feeder.Type = LantavoFeederType.TrayFeeder;
                }
                else
                {
                    if (feeder.LoadedMedia.MediaSize.UpdateMode == LantavoUpdateMode.ForPollAndEvent)
                    {
                        feeder.LoadedMedia.MediaSize.CutType = LantavoMediaCutType.RollStock;
                        feeder.LoadedMedia.MediaSize.Y = 99999;
                    }
                    feeder.Type = LantavoFeederType.RollFeeder;
                }
            }

            // The width code is turned into millimetres through the lookup table. An unknown code
            // or an unparsable PrinterSpecificId ends in the catch, and the media slot check below
            // is then skipped.
            bool mediaWidthTranslatable = false;
            try
            {
                double width = CodeWidthToMillimeter(paperDeckInfo.code_paper_width);
                if (feeder.LoadedMedia.MediaSize.UpdateMode == LantavoUpdateMode.ForPollAndEvent)
                {
                    feeder.LoadedMedia.MediaSize.X = width;
                }
                CODE_WIDTH computedMediaCode = PrinterSpecificIdToCodeWidth(feeder.LoadedMedia.MediaSize.PrinterSpecificId);
                // Compares the reported width code with the code derived from the loaded size's
                // PrinterSpecificId. For example, an A1 size configured on a deck that reports
                // kIsoA0 gets UnknownMedia.
                if (paperDeckInfo.code_paper_width != computedMediaCode)
                {
                    feeder.State.Warnings |= LantavoFeederWarnings.UnknownMedia;
                    LantavoTracer.TraceWarning("code_width for feeder {0} returned {1}, expected {2}", feeder.Name, paperDeckInfo.code_paper_width, computedMediaCode);
                }
                mediaWidthTranslatable = true;
            }
            catch (ArgumentException ex)
            {
                LantavoTracer.TraceException(ex, "code_width for feeder {0} could not be parsed because '{1}' is no valid value. Error: {2}.", feeder.Name, feeder.LoadedMedia.MediaSize.PrinterSpecificId, ex.Message);
            }

            // The slot check is skipped for media type "0". Any ArgumentException it raises
            // (unparsable type, no slot, slot above the maximum) is ignored, so such feeders get
            // no UnknownMedia from this step.
            if (mediaWidthTranslatable &&
                loadedMediaType != "0")
            {
                try
                {
                    uint computedMediaAdjustment = MediaTypeToMediaAdjustment(loadedMediaType, mediaSlots, maximumSlotNumber);
                    if (paperDeckInfo.media_adjustment_selection != computedMediaAdjustment)
                    {
                        feeder.State.Warnings |= LantavoFeederWarnings.UnknownMedia;
                        LantavoTracer.TraceWarning("media_adjustment for feeder {0} returned {1}, expected {2}", feeder.Name, paperDeckInfo.media_adjustment_selection, computedMediaAdjustment);
                    }
                }
                catch (ArgumentException)
                {
                }
            }
        }

        private static LantavoFolderOptions CodeFolderOptionToFolderOption(CODE_FOLDER_OPTION folderOption)
        {
            // Each set member of the option mask maps to one folder option, and a set member not
            // among the six named comparisons maps to DoubleFold. Example:
            // kFolderOptionWithTurnTable with kFolderOptionWithCross gives Rotate | CutPaper.
            LantavoFolderOptions result = LantavoFolderOptions.None;
            foreach (CODE_FOLDER_OPTION option in Enum.GetValues(typeof(CODE_FOLDER_OPTION)))
            {
                if (folderOption.HasFlag(option))
                {
                    result |= option == CODE_FOLDER_OPTION.kFolderOptionWithBinFull ? LantavoFolderOptions.Stack : option == CODE_FOLDER_OPTION.kFolderOptionWithCross ? LantavoFolderOptions.CutPaper : option == CODE_FOLDER_OPTION.kFolderOptionWithHangingStrip ? LantavoFolderOptions.HangTongue : option == CODE_FOLDER_OPTION.kFolderOptionWithSorter ? LantavoFolderOptions.StackSort : option == CODE_FOLDER_OPTION.kFolderOptionWithStacker ? LantavoFolderOptions.Fold : option == CODE_FOLDER_OPTION.kFolderOptionWithTurnTable ? LantavoFolderOptions.Rotate : LantavoFolderOptions.DoubleFold;
                }
            }
            return result;
        }

        private static LantavoOpenApiFolderEmpty FolderStatusEmptyToFolderEmpty(CODE_FOLDER_EMPTY codeEmpty)
        {
            // kFolderEmptyNone is skipped. kFolderEmptyTabApplicator maps to TabApplicator, and
            // any other set member maps to StackConveyor.
            LantavoOpenApiFolderEmpty result = LantavoOpenApiFolderEmpty.None;
            foreach (CODE_FOLDER_EMPTY code in Enum.GetValues(typeof(CODE_FOLDER_EMPTY)))
            {
                if (codeEmpty.HasFlag(code))
                {
                    if (code != CODE_FOLDER_EMPTY.kFolderEmptyNone)
                    {
                        result |= code == CODE_FOLDER_EMPTY.kFolderEmptyTabApplicator ? LantavoOpenApiFolderEmpty.TabApplicator : LantavoOpenApiFolderEmpty.StackConveyor;
                    }
                }
            }
            return result;
        }

        private static LantavoOpenApiFolderFull FolderStatusFullToFolderFull(CODE_FOLDER_FULL codeFull)
        {
            // The bin and catch trays 1 to 3 map to their own flags. Any other set member apart
            // from kFolderFullNone maps to Stacker.
            LantavoOpenApiFolderFull result = LantavoOpenApiFolderFull.None;
            foreach (CODE_FOLDER_FULL option in Enum.GetValues(typeof(CODE_FOLDER_FULL)))
            {
                if (codeFull.HasFlag(option))
                {
                    switch (option)
                    {
                        case CODE_FOLDER_FULL.kFolderFullNone:
                            break;
                        case CODE_FOLDER_FULL.kFolderFullBIN_FULL:
                            result |= LantavoOpenApiFolderFull.Bin;
                            break;
                        case CODE_FOLDER_FULL.kFolderFullCatchTray1:
                            result |= LantavoOpenApiFolderFull.CatchTray1;
                            break;
                        case CODE_FOLDER_FULL.kFolderFullCatchTray2:
                            result |= LantavoOpenApiFolderFull.CatchTray2;
                            break;
                        case CODE_FOLDER_FULL.kFolderFullCatchTray3:
                            result |= LantavoOpenApiFolderFull.CatchTray3;
                            break;
                        default:
                            result |= LantavoOpenApiFolderFull.Stacker;
                            break;
                    }
                }
            }
            return result;
        }

        private static LantavoOpenApiFolderOnline FolderStatusOnlineToFolderOnline(CODE_FOLDER_ONLINE codeOnline)
        {
            // status_online is compared as a whole value, not as flags. Each Busy variant adds
            // Busy to its base state, and any value not listed returns None.
            LantavoOpenApiFolderOnline result = LantavoOpenApiFolderOnline.None;
            switch (codeOnline)
            {
                case CODE_FOLDER_ONLINE.kFolderOnlineNormal:
                    result |= LantavoOpenApiFolderOnline.Normal;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineBusy:
                    result |= LantavoOpenApiFolderOnline.Busy | LantavoOpenApiFolderOnline.Normal;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineInitializing:
                    result |= LantavoOpenApiFolderOnline.Initializing;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineInitializingBusy:
                    result |= LantavoOpenApiFolderOnline.Busy | LantavoOpenApiFolderOnline.Initializing;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineManualMode:
                    result |= LantavoOpenApiFolderOnline.ManualMode;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineManualModeBusy:
                    result |= LantavoOpenApiFolderOnline.Busy | LantavoOpenApiFolderOnline.ManualMode;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineOperatorRequestManual:
                    result |= LantavoOpenApiFolderOnline.WaitingForUser;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineOperatorRequestManualBusy:
                    result |= LantavoOpenApiFolderOnline.Busy | LantavoOpenApiFolderOnline.WaitingForUser;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineServiceMode:
                    result |= LantavoOpenApiFolderOnline.ServiceMode;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineServiceModeBusy:
                    result |= LantavoOpenApiFolderOnline.Busy | LantavoOpenApiFolderOnline.ServiceMode;
                    break;
                case CODE_FOLDER_ONLINE.kFolderOnlineTabletOffline:
                    result |= LantavoOpenApiFolderOnline.Offline;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Translate code values to media adjustment values
        /// </summary>
        /// <param name="mediaTypeParameter">
        ///     The media type parameter of the loaded media.
        /// </param>
        /// <param name="mediaSlots">
        ///     The media Slot list from stateInfo.
        /// </param>
        /// <param name="maximumSlotNumber">
        ///     The maximum media slot.
        /// </param>
        /// <returns>
        /// The translated media adjustment value
        /// </returns>
        private static uint MediaTypeToMediaAdjustment(string mediaTypeParameter, LantavoMediaTypeSlots mediaSlots, short maximumSlotNumber)
        {
            // The media type string must parse as a long, and its slot in mediaSlots becomes the
            // adjustment value. Example with maximumSlotNumber 25: slot 25 is accepted and 26
            // throws. An unparsable type, a missing slot entry or a slot above the maximum all
            // throw ArgumentException. mediaSlots is only checked for null after parsing succeeds.
            long mediaType;
            uint result = 0;
            if (long.TryParse(mediaTypeParameter, out mediaType))
            {
                if (mediaSlots == null)
                {
                    throw new ArgumentNullException("mediaSlots");
                }
                // A null Entry list is created through EnsureCollectionPropertiesCreated before
                // the search, and the gap is traced.
                if (mediaSlots.Entry == null)
                {
                    mediaSlots.EnsureCollectionPropertiesCreated();
                    LantavoTracer.TraceWarning("mediaSlots.Entry unexpectedly null");
                }
                var mediaSlot =
                    mediaSlots.Entry.FirstOrDefault(
                        x =>
                            x.MediaType == mediaType);
                if (mediaSlot != null)
                {
                    ushort slot = mediaSlot.Slot;
                    if (slot > maximumSlotNumber)
                    {
                        throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("Media slot {0} not supported by machine, must be smaller than {1}", slot, maximumSlotNumber), "mediaTypeParameter");
                    }
                    result = slot;
                }
                else
                {
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("No media slot found for media type {0}", mediaType), "mediaTypeParameter");
                }
            }
            else
            {
                throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("Media Type {0} cannot be read as a int32", mediaTypeParameter), "mediaTypeParameter");
            }
            return result;
        }

        /// <summary>
        /// Converts a PrinterSpecificId string to a width code. Strings starting with 0x are read
        /// as hexadecimal and others as decimal, so "0x1A" gives 26 and "42" gives 42. Null, empty,
        /// any '-' and unparsable text throw ArgumentException, with ArgumentNullException for
        /// null. A number beyond the uint range throws OverflowException, which is not wrapped.
        /// </summary>
        private static CODE_WIDTH PrinterSpecificIdToCodeWidth(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("Empty printer specific id", "value");
            }
            if (value.Contains('-'))
            {
                throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("Printer specific id '{0}' is negative and cannot convert to UInt32.", value), "value");
            }
            try
            {
                int fromBase = 10;
                if (value.ToUpperInvariant().StartsWith("0X", StringComparison.OrdinalIgnoreCase))
                {
                    fromBase = 16;
                }
                // Convert.ToUInt32 with base 16 accepts the 0x prefix itself, so the string is
                // passed on unchanged.
                return (CODE_WIDTH)System.Convert.ToUInt32(value, fromBase);
            }
            catch (FormatException inner)
            {
                throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("Invalid printer specific id {0}", value), "value", inner);
            }
        }

        /// <summary>
        /// Translates the four process color codes; any other code is reported as an invalid API
        /// value.
        /// </summary>
        private static LantavoColorantColor OpenApiColorToColorantColor(OpenApiColorCode openApiColor)
        {
            switch (openApiColor)
            {
                case OpenApiColorCode.Black:
                    return LantavoColorantColor.BlackColorant;
                case OpenApiColorCode.Cyan:
                    return LantavoColorantColor.CyanColorant;
                case OpenApiColorCode.Magenta:
                    return LantavoColorantColor.MagentaColorant;
                case OpenApiColorCode.Yellow:
                    return LantavoColorantColor.YellowColorant;
                default:
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat(LantavoOpenApiResources.InvalidApiReturnValue, "process_color", openApiColor));
            }
        }

        /// <summary>
        /// Paper width in millimetres for each width code; inch sizes use 25.4 mm per inch, so 36
        /// inches is 914.4. Two-dimension codes give their first dimension. The _L and _P variants
        /// give the long and short side, so kIsoA1_L is 841 and kIsoA1_P is 594.
        /// </summary>
        private static readonly Dictionary<CODE_WIDTH, double> _codeWidthToMillimeterTable = new Dictionary<CODE_WIDTH, double>
        {
        { CODE_WIDTH.kIsoA0, 841 },
        { CODE_WIDTH.kIsoA1, 594 },
        { CODE_WIDTH.kIsoA2, 420 },
        { CODE_WIDTH.kIsoA3, 297 },
        { CODE_WIDTH.kIsoA4, 210 },
        { CODE_WIDTH.kJisB1, 728 },
        { CODE_WIDTH.kIsoB1, 707 },
        { CODE_WIDTH.kJisB2, 515 },
        { CODE_WIDTH.kJisB3, 364 },
        { CODE_WIDTH.kJisB4, 257 },
        { CODE_WIDTH.kJisB5, 182 },
        { CODE_WIDTH.k900mm, 900 },
        { CODE_WIDTH.k891mm, 891 },
        { CODE_WIDTH.k880mm, 880 },
        { CODE_WIDTH.k700mm, 700 },
        { CODE_WIDTH.k620mm, 620 },
        { CODE_WIDTH.k610mm, 610 },
        { CODE_WIDTH.k440mm, 440 },
        { CODE_WIDTH.k310mm, 310 },
        { CODE_WIDTH.k36inch, 914.4 },
        { CODE_WIDTH.k34inch, 34 * 25.4 },
        { CODE_WIDTH.k30inch, 762 },
        { CODE_WIDTH.k24inch, 24 * 25.4 },
        { CODE_WIDTH.k22inch, 558.8 },
        { CODE_WIDTH.k18inch, 457.2 },
        { CODE_WIDTH.k17inch, 17 * 25.4 },
        { CODE_WIDTH.k15inch, 381 },
        { CODE_WIDTH.k12inch, 12 * 25.4 },
        { CODE_WIDTH.k11inch, 279.4 },
        { CODE_WIDTH.k09inch, 228.6 },
        { CODE_WIDTH.k08_5inch, 8.5 * 25.4 },
        { CODE_WIDTH.kIsoA0_P, 841 },
        { CODE_WIDTH.kIsoA1_L, 841 },
        { CODE_WIDTH.kIsoA1_P, 594 },
        { CODE_WIDTH.kIsoA2_L, 594 },
        { CODE_WIDTH.kIsoA2_P, 420 },
        { CODE_WIDTH.kIsoA3_L, 420 },
        { CODE_WIDTH.kIsoA3_P, 297 },
        { CODE_WIDTH.kIsoA4_L, 297 },
        { CODE_WIDTH.kIsoA4_P, 210 },
        { CODE_WIDTH.kJisB1_P, 728 },
        { CODE_WIDTH.kJisB2_L, 728 },
        { CODE_WIDTH.kJisB2_P, 515 },
        { CODE_WIDTH.kJisB3_L, 515 },
        { CODE_WIDTH.kJisB3_P, 364 },
        { CODE_WIDTH.kJisB4_L, 364 },
        { CODE_WIDTH.kJisB4_P, 257 },
        { CODE_WIDTH.kIsoB1_P, 707 },
        { CODE_WIDTH.k900x1189mm, 900 },
        { CODE_WIDTH.k900x594mm, 900 },
        { CODE_WIDTH.k880x1250mm, 880 },
        { CODE_WIDTH.k880x625mm, 880 },
        { CODE_WIDTH.k700x1000mm, 700 },
        { CODE_WIDTH.k700x500mm, 700 },
        { CODE_WIDTH.k620x880mm, 620 },
        { CODE_WIDTH.k620x440mm, 620 },
        { CODE_WIDTH.k610x880mm, 610 },
        { CODE_WIDTH.k610x440mm, 610 },
        { CODE_WIDTH.k440x620mm, 440 },
        { CODE_WIDTH.k440x310mm, 440 },
        { CODE_WIDTH.k310x440mm, 310 },
        { CODE_WIDTH.k310x220mm, 310 },
        { CODE_WIDTH.k891x1189mm, 891 },
        { CODE_WIDTH.k891x594mm, 891 },
        { CODE_WIDTH.k880x1230mm, 880 },
        { CODE_WIDTH.k880x620mm, 880 },
        { CODE_WIDTH.k310x210mm, 310 },
        { CODE_WIDTH.k900x1500mm, 900 },
        { CODE_WIDTH.k36x48inch, 914.4 },
        { CODE_WIDTH.k36x24inch, 914.4 },
        { CODE_WIDTH.k34x44inch, 34 * 25.4 },
        { CODE_WIDTH.k34x22inch, 34 * 25.4 },
        { CODE_WIDTH.k30x42inch, 762 },
        { CODE_WIDTH.k30x21inch, 762 },
        { CODE_WIDTH.k24x36inch, 24 * 25.4 },
        { CODE_WIDTH.k24x18inch, 24 * 25.4 },
        { CODE_WIDTH.k22x34inch, 558.8 },
        { CODE_WIDTH.k22x17inch, 558.8 },
        { CODE_WIDTH.k18x24inch, 457.2 },
        { CODE_WIDTH.k18x12inch, 457.2 },
        { CODE_WIDTH.k17x22inch, 17 * 25.4 },
        { CODE_WIDTH.k17x11inch, 17 * 25.4 },
        { CODE_WIDTH.k15x21inch, 381 },
        { CODE_WIDTH.k15x10_5inch, 381 },
        { CODE_WIDTH.k12x18inch, 12 * 25.4 },
        { CODE_WIDTH.k12x09inch, 12 * 25.4 },
        { CODE_WIDTH.k11x17inch, 279.4 },
        { CODE_WIDTH.k11x08_5inch, 279.4 },
        { CODE_WIDTH.k09x12inch, 228.6 },
        { CODE_WIDTH.k08_5x11inch, 8.5 * 25.4 },
        };

        /// <summary>
        /// An unknown code throws ArgumentException, which PaperDeckInfoToFeeder catches and
        /// traces.
        /// </summary>
        private static double CodeWidthToMillimeter(CODE_WIDTH code)
        {
            double result;
            if (_codeWidthToMillimeterTable.TryGetValue(code, out result))
            {
                return result;
            }
            throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat(LantavoOpenApiResources.InvalidApiReturnValue, "code_width", code));
        }

        /// <summary>
        /// Pairs capability bits with special function flags. PrinterSettingToOpenApiSetting reads
        /// the same CODE_SPECIAL_FUNCTION bits one by one from the current settings.
        /// </summary>
        private static readonly Dictionary<CODE_SPECIAL_FUNCTION, LantavoOpenApiSpecialFunction> _specialFunctionTranslate = new Dictionary<CODE_SPECIAL_FUNCTION, LantavoOpenApiSpecialFunction>
        {
            { CODE_SPECIAL_FUNCTION.kLongPrintMargin, LantavoOpenApiSpecialFunction.LongPrintMargin },
            { CODE_SPECIAL_FUNCTION.kHighCoveragePrint, LantavoOpenApiSpecialFunction.HighCoveragePrintMode },
            { CODE_SPECIAL_FUNCTION.kHighQualityPrint, LantavoOpenApiSpecialFunction.HighQualityPrintMode },
            { CODE_SPECIAL_FUNCTION.kOperationOfHighSpeed, LantavoOpenApiSpecialFunction.HighSpeedMode },
            { CODE_SPECIAL_FUNCTION.kTransferSubserveLamp, LantavoOpenApiSpecialFunction.TransferSupport }
        };

        /// <summary>
        /// Printer-setting capability bits that are reported as special functions rather than in a
        /// separate mask.
        /// </summary>
        private static readonly Dictionary<CODE_CAPABLE_PRINTER_SETTING, LantavoOpenApiSpecialFunction> _printerSettingTranslate = new Dictionary<CODE_CAPABLE_PRINTER_SETTING, LantavoOpenApiSpecialFunction>
        {
            { CODE_CAPABLE_PRINTER_SETTING.kCapablePrintImageAreaExpansion, LantavoOpenApiSpecialFunction.FullImagePrint },
            { CODE_CAPABLE_PRINTER_SETTING.kCapableChangeStackerConnect, LantavoOpenApiSpecialFunction.Stacker },
            { CODE_CAPABLE_PRINTER_SETTING.kCapableEnvironmentSetting_HH, LantavoOpenApiSpecialFunction.HightemperatureHighHumidity },
            { CODE_CAPABLE_PRINTER_SETTING.kCapableEnvironmentSetting_LowTemp, LantavoOpenApiSpecialFunction.LowTemperature },
            { CODE_CAPABLE_PRINTER_SETTING.kCapableHorizontalPrintStartPosition, LantavoOpenApiSpecialFunction.HorizontalPrintPosition },
            { CODE_CAPABLE_PRINTER_SETTING.kCapableAdjustPrintHeadJoint, LantavoOpenApiSpecialFunction.AdjustHeadJoint }
        };

        /// <summary>
        /// Counter capability bits. The five preventive maintenance entries correspond to the five
        /// pm_counter slots that PrinterStatusToPrinterSpecific reads.
        /// </summary>
        private static readonly Dictionary<CODE_CAPABLE_COUNTER, LantavoOpenApiCapableCounter> _counterTranslate = new Dictionary<CODE_CAPABLE_COUNTER, LantavoOpenApiCapableCounter>
        {
            { CODE_CAPABLE_COUNTER.kCapableCounterTotalRun, LantavoOpenApiCapableCounter.TotalCounter },
            { CODE_CAPABLE_COUNTER.kCapableCounterA, LantavoOpenApiCapableCounter.CounterA },
            { CODE_CAPABLE_COUNTER.kCapableCounterB, LantavoOpenApiCapableCounter.CounterB },
            { CODE_CAPABLE_COUNTER.kCapableCounterC, LantavoOpenApiCapableCounter.CounterC },
            { CODE_CAPABLE_COUNTER.kCapableCounterD, LantavoOpenApiCapableCounter.CounterD },
            { CODE_CAPABLE_COUNTER.kCapableCounterE, LantavoOpenApiCapableCounter.CounterE },
            { CODE_CAPABLE_COUNTER.kCapableCounterF, LantavoOpenApiCapableCounter.CounterF },
            { CODE_CAPABLE_COUNTER.kCapableCounterG, LantavoOpenApiCapableCounter.CounterG },
            { CODE_CAPABLE_COUNTER.kCapablePreventiveMaintainanceCounter1, LantavoOpenApiCapableCounter.PreventiveMaintenance1 },
            { CODE_CAPABLE_COUNTER.kCapablePreventiveMaintainanceCounter2, LantavoOpenApiCapableCounter.PreventiveMaintenance2 },
            { CODE_CAPABLE_COUNTER.kCapablePreventiveMaintainanceCounter3, LantavoOpenApiCapableCounter.PreventiveMaintenance3 },
            { CODE_CAPABLE_COUNTER.kCapablePreventiveMaintainanceCounter4, LantavoOpenApiCapableCounter.PreventiveMaintenance4 },
            { CODE_CAPABLE_COUNTER.kCapablePreventiveMaintainanceCounter5, LantavoOpenApiCapableCounter.PreventiveMaintenance5 }
        };

        /// <summary>
        /// A printer-setting bit that also enables an execute function. Its target is the same as
        /// the kCapableAdjustmentDensity mapping, so either source sets AdjustmentDensity.
        /// </summary>
        private static readonly Dictionary<CODE_CAPABLE_PRINTER_SETTING, LantavoOpenApiCapableExecuteFunction> _capableToExecuteFunctionTranslate = new Dictionary<CODE_CAPABLE_PRINTER_SETTING, LantavoOpenApiCapableExecuteFunction>
        {
            { CODE_CAPABLE_PRINTER_SETTING.kCapableDensityAdjust, LantavoOpenApiCapableExecuteFunction.AdjustmentDensity }
        };

        /// <summary>
        /// Execute-function capability bits, applied in
        /// PrinterCapabilitiesToPrinterStateInfoPrinterSpecific before the printer-setting table
        /// above.
        /// </summary>
        internal static Dictionary<CODE_CAPABLE_EXECUTE_FUNCTION, LantavoOpenApiCapableExecuteFunction> _executeFunctionTranslate = new Dictionary<CODE_CAPABLE_EXECUTE_FUNCTION, LantavoOpenApiCapableExecuteFunction>
        {
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableWarmSleep, LantavoOpenApiCapableExecuteFunction.WarmSleep },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableColdSleep, LantavoOpenApiCapableExecuteFunction.ColdSleep },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableCleanWire, LantavoOpenApiCapableExecuteFunction.CleanWire },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableCleanHead, LantavoOpenApiCapableExecuteFunction.CleanHead },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableAdjustmentDensity, LantavoOpenApiCapableExecuteFunction.AdjustmentDensity },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableAlignHeadJoint, LantavoOpenApiCapableExecuteFunction.AlignHeadJoint },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableAutoFocus, LantavoOpenApiCapableExecuteFunction.AutoFocus },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableTonerSetup, LantavoOpenApiCapableExecuteFunction.TonerSetup },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableTonerSupply, LantavoOpenApiCapableExecuteFunction.TonerSupply },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableTonerRecovery, LantavoOpenApiCapableExecuteFunction.TonerRecovery },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableWasteTonerFull,LantavoOpenApiCapableExecuteFunction.WasteTonerFull },
            { CODE_CAPABLE_EXECUTE_FUNCTION.kCapableClearStackerFull, LantavoOpenApiCapableExecuteFunction.ClearStackerFull }
        };
    }
}
