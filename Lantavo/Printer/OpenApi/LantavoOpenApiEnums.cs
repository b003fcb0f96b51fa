/*
 * Gives typed names to the raw status, capability and error numbers used in this namespace. Most
 * enums are [Flags] bit masks, where one value carries several conditions at once. The rest are
 * plain codes, where one value names exactly one state. Masks are combined with | and tested with
 * & or HasFlag, while plain codes are compared for equality. A raw number that matches no member
 * still casts without error but prints as a bare number. Several enums share layouts such as one
 * bit per deck or per process, so a deck or process number maps to its bit by a fixed shift.
 */
using System;

namespace De.Lantavo.Printer.OpenApi
{
    /// <summary>
    /// Printer state as a bit mask in which several bits may be set together, e.g. 0x00000420 is
    /// kStatusOnline | kStatusPrinting. Bits 0 to 28 each have a name, with the unexplained ones
    /// kept as kStatusInternalBitNN, so ToString lists names for any value within that range. A
    /// value with bit 29 or above set, e.g. 0x20000020, prints as the bare number 536870944.
    /// </summary>
    [Flags]
    public enum CODE_PRINTER_STATUS : uint
    {
        kStatusInternalBit00        = 0x00000001,
        kStatusInternalBit01        = 0x00000002,
        kStatusInternalBit02        = 0x00000004,
        kStatusInternalBit03        = 0x00000008,
        kStatusInternalBit04        = 0x00000010,
        kStatusOnline               = 0x00000020,
        kStatusInternalBit06        = 0x00000040,
        kStatusBusy                 = 0x00000080,
        kStatusWarmingup            = 0x00000100,
        kStatusPaperFeeding         = 0x00000200,
        kStatusPrinting             = 0x00000400,
        kStatusTestPrinting         = 0x00000800,
        /// <summary>
        /// The capital K here and on the next member is part of the name, so a search for the
        /// lowercase prefix misses these two bits.
        /// </summary>
        KStatusSleeping             = 0x00001000,
        KStatusServicemode          = 0x00002000,
        kStatusInternalBit14        = 0x00004000,
        kStatusInternalBit15        = 0x00008000,
        kStatusInternalBit16        = 0x00010000,
        /// <summary>
        /// Bits 17 to 19 are cleaning, alignment and toner setup, while kStatusAllowTonerSetup at
        /// bit 20 is its own bit, so the two toner-setup bits can be read apart.
        /// </summary>
        kStatusCleaning             = 0x00020000,
        kStatusAlignment            = 0x00040000,
        kStatusTonerSetup           = 0x00080000,
        kStatusAllowTonerSetup      = 0x00100000,
        kStatusInternalBit21        = 0x00200000,
        kStatusBypassDeckMode       = 0x00400000,
        kStatusInternalBit23        = 0x00800000,
        kStatusReqDeckSetting       = 0x01000000,
        kStatusStacker              = 0x02000000,
        kStatusChangeTemp           = 0x04000000,
        kStatusInternalBit27        = 0x08000000,
        kStatusAutoTriming          = 0x10000000,
    }

    /// <summary>
    /// Special-function switches packed into a 16-bit short, with None (0) meaning no function. Bit
    /// 2 (0x0004) has no member, so a raw value with it set, e.g. 0x000C, prints as the number 12
    /// instead of names.
    /// </summary>
    [Flags]
    internal enum CODE_SPECIAL_FUNCTION : short
    {
        None = 0,
        kTransferSubserveLamp       = 0x0001,
        kOperationOfHighSpeed       = 0x0002,
        kHighCoveragePrint          = 0x0008,
        kLongPrintMargin            = 0x0010,
        kHighQualityPrint           = 0x0020,
    }

    /// <summary>
    /// Open doors and covers, one bit each, filling all 32 bits. The top member, kOpenTonerSupplyC,
    /// is 0x80000000, which is outside the int range, so the enum needs its uint base; the same bit
    /// pattern read as a signed int is -2147483648.
    /// </summary>
    [Flags]
    public enum CODE_DOOROPEN : uint
    {
        None                    = 0x00000000,
        /// <summary>
        /// The bypass deck is bit 0 and deck n (1 to 5) is bit n, e.g. kOpenDeck3 = 1 &lt;&lt; 3 =
        /// 0x08. The cutter covers below repeat this with an offset of 18, deck n at 1 &lt;&lt; (18
        /// + n).
        /// </summary>
        kOpenBypassDeck         = 0x00000001,
        kOpenDeck1              = 0x00000002,
        kOpenDeck2              = 0x00000004,
        kOpenDeck3              = 0x00000008,
        kOpenDeck4              = 0x00000010,
        kOpenDeck5              = 0x00000020,
        kOpenInternalFeeding    = 0x00000040,
        kOpenRegistrationUnit1  = 0x00000080,
        kOpenBeltUnit1          = 0x00000100,
        kOpenFuserUnit          = 0x00000200,
        kOpenFuserCover         = 0x00000400,
        kOpenPaperExitDoor      = 0x00000800,
        kOpenFrontCover         = 0x00001000,
        kOpenLeftCover          = 0x00002000,
        kOpenRightCover         = 0x00004000,
        kOpenTonerSupply        = 0x00008000,
        kOpenWasteToner         = 0x00010000,
        kOpenCutterUnit         = 0x00020000,
        kOpenInterlock          = 0x00040000,
        kOpenCutterCoverDeck1   = 0x00080000,
        kOpenCutterCoverDeck2   = 0x00100000,
        kOpenCutterCoverDeck3   = 0x00200000,
        kOpenCutterCoverDeck4   = 0x00400000,
        kOpenCutterCoverDeck5   = 0x00800000,
        /// <summary>
        /// Process unit n (1 to 4) is bit 23 + n, e.g. unit 2 is 1 &lt;&lt; 25 = 0x02000000.
        /// </summary>
        kOpenProcessUnit1       = 0x01000000,
        kOpenProcessUnit2       = 0x02000000,
        kOpenProcessUnit3       = 0x04000000,
        kOpenProcessUnit4       = 0x08000000,
        /// <summary>
        /// The four colour toner-supply bits fill bits 28 to 31 as their own members, separate from
        /// kOpenTonerSupply at bit 15, so a test for bit 15 does not report them.
        /// </summary>
        kOpenTonerSupplyK       = 0x10000000,
        kOpenTonerSupplyY       = 0x20000000,
        kOpenTonerSupplyM       = 0x40000000,
        kOpenTonerSupplyC       = 0x80000000,
    }

    /// <summary>
    /// Paper-jam locations, one bit each. Only bits 0 to 5, 8 to 16 and 24 to 28 have members. A
    /// raw value with any other bit set prints as a number rather than names, e.g. 0x00000041
    /// prints as 65.
    /// </summary>
    [Flags]
    public enum CODE_JAM : uint
    {
        None                    = 0x00000000,
        /// <summary>
        /// Bypass deck at bit 0 and deck n (1 to 5) at bit n, the same layout as the first six bits
        /// of CODE_DOOROPEN.
        /// </summary>
        kJamBypassDeck          = 0x00000001,
        kJamDeck1               = 0x00000002,
        kJamDeck2               = 0x00000004,
        kJamDeck3               = 0x00000008,
        kJamDeck4               = 0x00000010,
        kJamDeck5               = 0x00000020,
        kJamMiddlePaperFeed     = 0x00000100,
        kJamRegistration        = 0x00000200,
        /// <summary>
        /// Separation parts 1 to 4 take bits 10 to 13 and feed parts 1 to 3 take bits 14 to 16.
        /// Part n is therefore 1 &lt;&lt; (9 + n) and 1 &lt;&lt; (13 + n) respectively, e.g.
        /// kJamFeedPart2 = 1 &lt;&lt; 15 = 0x8000.
        /// </summary>
        kJamSeparationPart1     = 0x00000400,
        kJamSeparationPart2     = 0x00000800,
        kJamSeparationPart3     = 0x00001000,
        kJamSeparationPart4     = 0x00002000,
        kJamFeedPart1           = 0x00004000,
        kJamFeedPart2           = 0x00008000,
        kJamFeedPart3           = 0x00010000,
        kJamFuser               = 0x01000000,
        kJamExit                = 0x02000000,
        kJamExitTop             = 0x04000000,
        kJamExitRear            = 0x08000000,
        kJamStacker             = 0x10000000,
    }

    /// <summary>
    /// Conditions that need an operator, one bit each in bits 0 to 15, with None as 0 so a cleared
    /// mask has a name.
    /// </summary>
    [Flags]
    public enum CODE_OP_CALL : uint
    {
        None                    = 0x00000000,
        /// <summary>
        /// The attribute only makes the compiler warn where the member is named. Bit 0 stays
        /// defined, so a raw value with that bit set still converts to kOutOfPaper and prints under
        /// that name.
        /// </summary>
        [Obsolete("Removed by QRX in 2014")]
        kOutOfPaper             = 0x00000001,
        kWasteTonerFull         = 0x00000002,
        kNoWasteTonerBox        = 0x00000004,
        kCutPaperExistInPrinter = 0x00000008,
        kKeyCardError           = 0x00000010,
        kFinisherError          = 0x00000020,
        kTonerEmpty             = 0x00000040,
        kNoTonerBottle          = 0x00000080,
        kPaperExitTrayFull      = 0x00000100,
        kPaperDeckError         = 0x00000200,
        kFinisherFull           = 0x00000400,
        /// <summary>
        /// The four toner-setup errors are consecutive bits 11 to 14, error n at 1 &lt;&lt; (10 +
        /// n), e.g. kTonerSetupError_3 = 1 &lt;&lt; 13 = 0x2000.
        /// </summary>
        kTonerSetupError_1      = 0x00000800,
        kTonerSetupError_2      = 0x00001000,
        kTonerSetupError_3      = 0x00002000,
        kTonerSetupError_4      = 0x00004000,
        kBypassDeckError        = 0x00008000,
    }

    /// <summary>
    /// System-level operator calls in bits 0 to 5. There is no zero member, so an empty mask,
    /// including default(CODE_OP_CALL_SYSTEM), prints as 0 and can only be written as the literal 0
    /// or a cast.
    /// </summary>
    [Flags]
    public enum CODE_OP_CALL_SYSTEM : uint
    {
        kOpcallSystemFolderDoesNotExist = 0x00000001,
        kOpcallSystemFolderIsNotConnect = 0x00000002,
        kOpcallSystemFolderIsOffline    = 0x00000004,
        kOpcallSystemPrintIsSuspend     = 0x00000008,
        kOpcallSystemBusSpeedIsLow      = 0x00000010,
        kOpCallSystemStopAfterShortPaper = 0x00000020,
    }

    /// <summary>
    /// Per-process toner conditions split across the two 16-bit halves. Process n (1 to 4) sets bit
    /// n - 1 for toner empty and bit n + 15 for no bottle, e.g. process 3 gives 0x00000004 and
    /// 0x00040000. Masking with 0x0000FFFF or 0xFFFF0000 separates the two groups.
    /// </summary>
    [Flags]
    public enum CODE_OP_CALL_TONER : uint
    {
        None                    = 0x00000000,
        kTonerEmptyProcess1     = 0x00000001,
        kTonerEmptyProcess2     = 0x00000002,
        kTonerEmptyProcess3     = 0x00000004,
        kTonerEmptyProcess4     = 0x00000008,
        kNoTonerBottleProcess1  = 0x00010000,
        kNoTonerBottleProcess2  = 0x00020000,
        kNoTonerBottleProcess3  = 0x00040000,
        kNoTonerBottleProcess4  = 0x00080000,
    }

    /// <summary>
    /// Warnings in three groups. Toner per process is in bits 0 to 3, process n at 1 &lt;&lt; (n -
    /// 1). Waste toner and web are bits 8 and 9. Paper per deck is in bits 16 to 20, deck n at 1
    /// &lt;&lt; (15 + n), e.g. deck 3 at 0x00040000.
    /// </summary>
    [Flags]
    public enum CODE_WARNING : uint
    {
        None                    = 0x00000000,
        kTonerNearEmptyProcess1 = 0x00000001,
        kTonerNearEmptyProcess2 = 0x00000002,
        kTonerNearEmptyProcess3 = 0x00000004,
        kTonerNearEmptyProcess4 = 0x00000008,
        kWasteTonerNearFull     = 0x00000100,
        kWebNearEmpty           = 0x00000200,
        kPaperNearEmptyDeck1    = 0x00010000,
        kPaperNearEmptyDeck2    = 0x00020000,
        kPaperNearEmptyDeck3    = 0x00040000,
        kPaperNearEmptyDeck4    = 0x00080000,
        kPaperNearEmptyDeck5    = 0x00100000,
    }

    /// <summary>
    /// Attached peripheral units as bits, with kPeripheral_None (0) naming the empty mask. Folder
    /// and stacker together give 0x00000003, which prints as kPeripheral_Folder,
    /// kPeripheral_Stacker.
    /// </summary>
    [Flags]
    public enum CODE_PERIPHERAL_UNIT : uint
    {
        kPeripheral_None    = 0x00000000,
        kPeripheral_Folder  = 0x00000001,
        kPeripheral_Stacker = 0x00000002,
    }

    /// <summary>
    /// A single connection state, not a mask, so values are compared rather than combined. The two
    /// failure or inactive states are negative, and 0 means not connected, which is also what a new
    /// field holds. Positive values run from trying to connect (1) to online (4).
    /// </summary>
    public enum CODE_FOLDER_CONNECTION_STATUS : int
    {
        kFolderStatusIsNotActivated             = -2,
        kFolderStatusIsConnectionError          = -1,
        kFolderStatusIsNotConnected             = 0,
        kFolderStatusIsTryingToConnection       = 1,
        kFolderStatusIsConnected                = 2,
        kFolderStatusIsTryingToOnline           = 3,
        kFolderStatusIsOnline                   = 4,
    }

    /// <summary>
    /// Folder online state as one code. The enum has no [Flags], yet its values are built from
    /// parts: 0x40 marks busy and is added to the idle codes, e.g. 0x81 | 0x40 = 0xC1,
    /// kFolderOnlineManualModeBusy. Only the listed combinations have names, so 0x50 (tablet
    /// offline plus busy) casts but prints as 80. An equality test against an idle member misses
    /// its busy form.
    /// </summary>
    public enum CODE_FOLDER_ONLINE : uint
    {
        kFolderOnlineNormal                     = 0x00000000,
        kFolderOnlineInitializing               = 0x00000001,
        kFolderOnlineOperatorRequestManual      = 0x00000080,
        kFolderOnlineManualMode                 = 0x00000081,
        kFolderOnlineServiceMode                = 0x00000082,
        /// <summary>
        /// This is kFolderOnlineNormal (0) plus the busy bit 0x40.
        /// </summary>
        kFolderOnlineBusy                       = 0x00000040,
        kFolderOnlineInitializingBusy           = 0x00000041,
        kFolderOnlineOperatorRequestManualBusy  = 0x000000C0,
        kFolderOnlineManualModeBusy             = 0x000000C1,
        kFolderOnlineServiceModeBusy            = 0x000000C2,
        kFolderOnlineTabletOffline              = 0x00000010,
    }

    /// <summary>
    /// Full folder trays as bits: catch tray n (1 to 3) at 1 &lt;&lt; (n - 1) and bin full at bit
    /// 3. kFolderFullNone (0) names the empty mask.
    /// </summary>
    [Flags]
    public enum CODE_FOLDER_FULL : uint
    {
        kFolderFullNone             = 0x00000000,
        kFolderFullCatchTray1       = 0x00000001,
        kFolderFullCatchTray2       = 0x00000002,
        kFolderFullCatchTray3       = 0x00000004,
        kFolderFullBIN_FULL         = 0x00000008,
    }

    /// <summary>
    /// A plain code without [Flags]; 0 means nothing is empty and is also the default of an unset
    /// field.
    /// </summary>
    public enum CODE_FOLDER_EMPTY : uint
    {
        kFolderEmptyNone            = 0x00000000,
        kFolderEmptyTabApplicator   = 0x00000001,
    }

    /// <summary>
    /// Installed folder options as an int mask. Bits 1 and 2 have no member and there is no zero
    /// member, so an empty mask prints as 0 and 0x00000003 prints as the number 3.
    /// </summary>
    [Flags]
    public enum CODE_FOLDER_OPTION : int
    {
        kFolderOptionWithCross          = 0x00000001,
        kFolderOptionWithBinFull        = 0x00000008,
        kFolderOptionWithSorter         = 0x00000010,
        kFolderOptionWithStacker        = 0x00000020,
        kFolderOptionWithHangingStrip   = 0x00000040,
        kFolderOptionWithTurnTable      = 0x00000080,
    }

    /// <summary>
    /// A plain code in which kNoFolder is 0, so a field left at its default reads as no folder.
    /// </summary>
    internal enum CODE_FOLDER_MFR : int
    {
        kNoFolder       = 0,
        kEste           = 1,
    }

    /// <summary>
    /// Status of one page as a single code. -1 marks deletion, 0 to 4 run from kWaiting to
    /// kFolding, and 9 to 12 report a deck problem. 17 to 21 report that deck n (1 to 5) is
    /// restricted from long prints as 16 + n, e.g. deck 3 gives 19. Values 5 to 8 and 13 to 16 have
    /// no member, and a new field starts as kWaiting (0).
    /// </summary>
    internal enum CODE_PAGE_STATUS : int
    {
        kDeleted                        = -1,
        kWaiting                        = 0,
        kBuffered                       = 1,
        kPrinting                       = 2,
        kPrinted                        = 3,
        kFolding                        = 4,
        kDeckIsEmpty                    = 9,
        kDeckDoesNotMatchSize           = 10,
        kDeckDoesNotMatchMedia          = 11,
        kDeckIsNotFound                 = 12,
        kDeck1RestrictedFromLongPrint   = 17,
        kDeck2RestrictedFromLongPrint   = 18,
        kDeck3RestrictedFromLongPrint   = 19,
        kDeck4RestrictedFromLongPrint   = 20,
        kDeck5RestrictedFromLongPrint   = 21,
    }

    /// <summary>
    /// Image area mode stored in 16 bits as a plain code, so only one of the three values applies
    /// at a time; normal (0) is the default.
    /// </summary>
    internal enum CODE_IMAGE_AREA : ushort
    {
        kImageAreaNormal            = 0x00,
        kImageAreaExpand            = 0x01,
        kImageAreaNoBlank           = 0x02,
    }

    /// <summary>
    /// Paper deck status bits: bits 0 to 3 and bits 14 and 15 are named, bits 4 to 13 are not. For
    /// example, 0x8003 reads as CutSheetLoaded | PaperWidthValid | PaperNotEmpty, and None (0)
    /// names the empty mask.
    /// </summary>
    [Flags]
    internal enum CODE_PAPERDECK_STATUS : uint
    {
        None                        = 0x0000,
        PaperNotEmpty               = 0x0001,
        PaperWidthValid             = 0x0002,
        BalanceValid                = 0x0004,
        /// <summary>
        /// The attribute only warns where the member is named in code; bit 3 of a raw value still
        /// maps to this name.
        /// </summary>
        [Obsolete("Removed with Rev. E")]
        CutSheetIsLandscape         = 0x0008,
        DeckNotChecked              = 0x4000,
        CutSheetLoaded              = 0x8000,
    }

    /// <summary>
    /// Unit for counter values as a single code. -1 marks an invalid unit, 0 to 4 and 8 to 9 are
    /// defined, and 5 to 7 are unnamed. The default 0 is kMeter, not kInvalidUnit, so an unset
    /// field reads as a valid unit.
    /// </summary>
    internal enum CODE_COUNTER_UNIT : int
    {
        kInvalidUnit                = -1,
        kMeter                      = 0x00,
        kTitheMeter                 = 0x01,
        kSquareMeter                = 0x02,
        kTitheSquareMeter           = 0x03,
        kSizeCount                  = 0x04,
        kFeet                       = 0x08,
        kSquareFeet                 = 0x09,
    }

    /// <summary>
    /// Paper exit location as a plain 16-bit code; 0 means unknown and is what an unset field
    /// holds.
    /// </summary>
    internal enum CODE_PAPEREXIT_DESTINATION : ushort
    {
        kPaperExitDest_Unknown  = 0,
        kPaperExitDest_Back     = 1,
        kPaperExitDest_Front    = 2,
        kPaperExitDest_Top      = 3,
    }

    /// <summary>
    /// -1 (the printer does not report it), 0 and 1 are defined. Any other raw value
    /// casts without error but is neither ready nor not ready.
    /// </summary>
    internal enum CODE_INTEGRATED_READY_STATUS : int
    {
        /// <summary>
        /// At -1 this member needs the signed int base; an unsigned base would reject the constant
        /// at compile time.
        /// </summary>
        kNotSupport = -1,
        kNotReady   = 0,
        kReady      = 1,
    }

    /// <summary>
    /// Printer settings the device can change, one bit each in bits 0 to 6 of a 64-bit mask. The L
    /// suffix makes each literal a long, which converts as a constant to the ulong base. A setting
    /// is present when (mask &amp; member) != 0.
    /// </summary>
    [Flags]
    internal enum CODE_CAPABLE_PRINTER_SETTING : ulong
    {
        kCapableHorizontalPrintStartPosition    = 0x00000001L,      // Horizontal print start position 
        kCapableDensityAdjust                   = 0x00000002L,      // Density adjust
        kCapablePrintImageAreaExpansion         = 0x00000004L,      // Print image area expansion
        kCapableEnvironmentSetting_LowTemp      = 0x00000008L,      // Environment setting (Low temperature)
        kCapableEnvironmentSetting_HH           = 0x00000010L,      // Environment setting (High humidity)     
        kCapableChangeStackerConnect            = 0x00000020L,      // Change stacker connect
        kCapableAdjustPrintHeadJoint            = 0x00000040L,      // Adjust Print Head Joint
    }

    /// <summary>
    /// Functions the device can run, grouped by byte within a 64-bit mask. Sleep modes are in byte
    /// 0, cleaning in byte 1, adjustments in byte 2 and toner handling in byte 3. Clearing stacker
    /// full is bit 32, above the 32-bit range.
    /// </summary>
    [Flags]
    internal enum CODE_CAPABLE_EXECUTE_FUNCTION : ulong
    {
        kCapableWarmSleep                       = 0x00000001L,      // Warm Sleep mode
        kCapableColdSleep                       = 0x00000002L,      // Cold Sleep mode

        kCapableCleanWire                       = 0x00000100L,      // Clean wire 

        kCapableCleanHead                       = 0x00000200L,      // Clean head
        
        /// <summary>
        /// Bits between the groups, such as 2 to 7 or 10 to 15, have no member, so a mask with one
        /// of them set prints as a number.
        /// </summary>
        kCapableAdjustmentDensity               = 0x00010000L,      // Adjust density
        kCapableAlignHeadJoint                  = 0x00020000L,      // Align head joint 
        kCapableAutoFocus                       = 0x00040000L,      // Auto focus
      
        kCapableTonerSetup                      = 0x01000000L,      // Toner setup
        kCapableTonerSupply                     = 0x02000000L,      // Toner supply
        kCapableTonerRecovery                   = 0x04000000L,      // Toner recovery

        kCapableWasteTonerFull                  = 0x08000000L,      // Waste toner full

        /// <summary>
        /// The shift is done on a long literal, so it yields 0x100000000. With an int literal, C#
        /// would use only the low five bits of the shift count, so 1 &lt;&lt; 32 would give 1 and
        /// collide with kCapableWarmSleep.
        /// </summary>
        kCapableClearStackerFull                = 0x00000001L << 32, // Clear Stacker full
    }

    /// <summary>
    /// Counters the device reports, as bits. Total run is bit 0, counters A to G are bits 1 to 7,
    /// and preventive maintenance counter n (1 to 5) is 1 &lt;&lt; (7 + n), e.g. counter 5 at
    /// 0x1000.
    /// </summary>
    [Flags]
    internal enum CODE_CAPABLE_COUNTER : uint
    {
        kCapableCounterTotalRun                 = 0x00000001,       // Counter total run

        kCapableCounterA                        = 0x00000002,       // Counter a
        kCapableCounterB                        = 0x00000004,       // Counter b
        kCapableCounterC                        = 0x00000008,       // Counter c
        kCapableCounterD                        = 0x00000010,       // Counter d
        kCapableCounterE                        = 0x00000020,       // Counter e
        kCapableCounterF                        = 0x00000040,       // Counter f
        kCapableCounterG                        = 0x00000080,       // Counter g

        kCapablePreventiveMaintainanceCounter1  = 0x00000100,       // Preventive maintainance counter 1
        kCapablePreventiveMaintainanceCounter2  = 0x00000200,       // Preventive maintainance counter 2
        kCapablePreventiveMaintainanceCounter3  = 0x00000400,       // Preventive maintainance counter 3
        kCapablePreventiveMaintainanceCounter4  = 0x00000800,       // Preventive maintainance counter 4
        kCapablePreventiveMaintainanceCounter5  = 0x00001000,       // Preventive maintainance counter 5
    }

    /// <summary>
    /// Built-in optional units as bits; one unit bit is defined, and kBuiltIn_None (0) names the
    /// empty mask.
    /// </summary>
    [Flags]
    public enum CODE_BUILTIN_UNIT : uint
    {
        kBuiltIn_None                       = 0x00000000,
        kBuiltIn_OptionExitUnit1            = 0x00000001,
    }

    /// <summary>
    /// Units present on the device, split by byte. Exit n (0 to 7) is 1 &lt;&lt; n in the low byte,
    /// and the bypass deck plus decks 1 to 7 fill the next byte. With CODE_DECK numbering
    /// (kBypassDeck 0, kDeckN equal to N), deck d from 0 to 7 is 1 &lt;&lt; (8 + d), e.g. kDeck3
    /// gives 0x0800. There is no zero member.
    /// </summary>
    [Flags]
    public enum CODE_AVAILABLE_UNIT : uint
    {
        kAvailableUnit_Exit0                = 0x00000001,
        kAvailableUnit_Exit1                = 0x00000002,
        kAvailableUnit_Exit2                = 0x00000004,
        kAvailableUnit_Exit3                = 0x00000008,
        kAvailableUnit_Exit4                = 0x00000010,
        kAvailableUnit_Exit5                = 0x00000020,
        kAvailableUnit_Exit6                = 0x00000040,
        kAvailableUnit_Exit7                = 0x00000080,

        kAvailableUnit_BypassDeck           = 0x00000100,
        kAvailableUnit_Deck1                = 0x00000200,
        kAvailableUnit_Deck2                = 0x00000400,
        kAvailableUnit_Deck3                = 0x00000800,
        kAvailableUnit_Deck4                = 0x00001000,
        kAvailableUnit_Deck5                = 0x00002000,
        kAvailableUnit_Deck6                = 0x00004000,
        kAvailableUnit_Deck7                = 0x00008000,
    }

    /// <summary>
    /// A service error as one code held in a uint, not a mask, with values clustered by their high
    /// byte, e.g. 0x0A21 among the 0x0Axx codes. The codes overlap bitwise, so an &amp; test gives
    /// false matches, e.g. 0x0113 &amp; 0x0101 = 0x0101. An unlisted code casts without error and
    /// prints as a number.
    /// </summary>
    internal enum CODE_CE_CALL : uint
    {
        kNoError                                            = 0x00000000,
        /// <summary>
        /// The five deck motor codes equal the deck number 1 to 5, the same numbers as kDeck1 to
        /// kDeck5 in CODE_DECK; the manual feed uses 0x0010 instead.
        /// </summary>
        kErrorPaperFeedMotorDeck1                           = 0x00000001, // 0x0001
        kErrorPaperFeedMotorDeck2                           = 0x00000002, // 0x0002
        kErrorPaperFeedMotorDeck3                           = 0x00000003, // 0x0003
        kErrorPaperFeedMotorDeck4                           = 0x00000004, // 0x0004
        kErrorPaperFeedMotorDeck5                           = 0x00000005, // 0x0005
        kErrorPaperFeedMotorManual                          = 0x00000010, // 0x0010
        kErrorPaperFeedEncoder                              = 0x00000020, // 0x0020
        kErrorCutter                                        = 0x00000101, // 0x0101
        kErrorCutter1                                       = 0x00000111, // 0x0111
        kErrorCutter2                                       = 0x00000112, // 0x0112
        kErrorCutter3                                       = 0x00000113, // 0x0113
        kErrorWasteTonerFeedingMotor                        = 0x00000201, // 0x0201
        kErrorWasteTonerMotor                               = 0x00000202, // 0x0202
        /// <summary>
        /// The process blocks repeat at a step of 0x100. Process n (1 to 4) uses 0x0200 + n * 0x100
        /// plus a low byte that names the same item in each block. For example, the density sensor
        /// is 0x35 throughout, giving 0x0335 for process 1 and 0x0635 for process 4.
        /// </summary>
        kErrorDeveloperMotorInProcess1                      = 0x00000300, // 0x0300
        kErrorDeveloperSetMotorInProcess1                   = 0x00000301, // 0x0301
        kErrorDrumMotorInProcess1                           = 0x00000302, // 0x0302
        kErrorTonerBottleMotorInProcess1                    = 0x00000303, // 0x0303
        kErrorTransferRollerSetMotorProcess1                = 0x00000304, // 0x0304
        kErrorLED1FocusAdjustmentMotorProcess1              = 0x00000305, // 0x0305
        kErrorLED2FocusAdjustmentMotorProcess1              = 0x00000306, // 0x0306
        kErrorLED3FocusAdjustmentMotorProcess1              = 0x00000307, // 0x0307
        kErrorDeveloperMotorOutOfProcess1                   = 0x00000310, // 0x0310
        kAbnormalOutput1stChargerInProcess1                 = 0x00000320, // 0x0320
        kAbnormalOutputTransferChargerInProcess1            = 0x00000321, // 0x0321
        kAbnormalOutputSeparationChargerInProcess1          = 0x00000322, // 0x0322
        kAbnormalOutputDeveloperBiasInProcess1              = 0x00000323, // 0x0323
        kAbnormalOutputSupplyBiasInProcess1                 = 0x00000324, // 0x0324
        kAbnormalOutputBladeBiasInProcess1                  = 0x00000325, // 0x0325
        kErrorLEDPrinthead1InProcess1                       = 0x00000330, // 0x0330
        kErrorLEDPrinthead2InProcess1                       = 0x00000331, // 0x0331
        kErrorLEDPrinthead3InProcess1                       = 0x00000332, // 0x0332
        kErrorSurfacePotentialSensorInProcess1              = 0x00000333, // 0x0333
        kErrorSurfacePotentialControlInProcess1             = 0x00000334, // 0x0334
        kErrorDensitySensorInProcess1                       = 0x00000335, // 0x0335
        kErrorDensityCompensationInProcess1                 = 0x00000336, // 0x0336
        kErrorStandardCurrentAdjustmentOf1stTransferInProcess1      = 0x00000337, // 0x0337
        kErrorChargerAdjustmentInProcess1                   = 0x00000338, // 0x0338
        kErrorWireCleaningInProcess1                        = 0x00000340, // 0x0340
        kErrorLEDPrintheadCleaningInProcess1                = 0x00000341, // 0x0341
        kErrorPrinthead1ChecksumInProcess1                  = 0x00000350, // 0x0350
        kErrorPrinthead2ChecksumInProcess1                  = 0x00000351, // 0x0351
        kErrorPrinthead3ChecksumInProcess1                  = 0x00000352, // 0x0352
        kErrorPrinthead1ReadWriteInProcess1                 = 0x00000353, // 0x0353
        kErrorPrinthead2ReadWriteInProcess1                 = 0x00000354, // 0x0354
        kErrorPrinthead3ReadWriteInProcess1                 = 0x00000355, // 0x0355
        /// <summary>
        /// 0x0360 exists only in the process 1 block. The blocks for processes 2 to 4 have no 0x60
        /// item, so the 0x100 step does not carry this code over.
        /// </summary>
        kErrorEraserLamp                                    = 0x00000360, // 0x0360
        kErrorDeveloperMotorInProcess2                      = 0x00000400, // 0x0400
        kErrorDeveloperSetMotorInProcess2                   = 0x00000401, // 0x0401
        kErrorDrumMotorInProcess2                           = 0x00000402, // 0x0402
        kErrorTonerBottleMotorInProcess2                    = 0x00000403, // 0x0403
        kErrorTransferRollerSetMotorProcess2                = 0x00000404, // 0x0404
        kErrorLED1FocusAdjustmentMotorProcess2              = 0x00000405, // 0x0405
        kErrorLED2FocusAdjustmentMotorProcess2              = 0x00000406, // 0x0406
        kErrorLED3FocusAdjustmentMotorProcess2              = 0x00000407, // 0x0407
        kErrorDeveloperMotorOutOfProcess2                   = 0x00000410, // 0x0410
        kAbnormalOutput1stChargerInProcess2                 = 0x00000420, // 0x0420
        kAbnormalOutputTransferChargerInProcess2            = 0x00000421, // 0x0421
        kAbnormalOutputSeparationChargerInProcess2          = 0x00000422, // 0x0422
        kAbnormalOutputDeveloperBiasInProcess2              = 0x00000423, // 0x0423
        kAbnormalOutputSupplyBiasInProcess2                 = 0x00000424, // 0x0424
        kAbnormalOutputBladeBiasInProcess2                  = 0x00000425, // 0x0425
        kErrorLEDPrinthead1InProcess2                       = 0x00000430, // 0x0430
        kErrorLEDPrinthead2InProcess2                       = 0x00000431, // 0x0431
        kErrorLEDPrinthead3InProcess2                       = 0x00000432, // 0x0432
        kErrorSurfacePotentialSensorInProcess2              = 0x00000433, // 0x0433
        kErrorSurfacePotentialControlInProcess2             = 0x00000434, // 0x0434
        kErrorDensitySensorInProcess2                       = 0x00000435, // 0x0435
        kErrorDensityCompensationInProcess2                 = 0x00000436, // 0x0436
        kErrorStandardCurrentAdjustmentOf1stTransferInProcess2      = 0x00000437, // 0x0437
        kErrorChargerAdjustmentInProcess2                   = 0x00000438, // 0x0438
        kErrorWireCleaningInProcess2                        = 0x00000440, // 0x0440
        kErrorLEDPrintheadCleaningInProcess2                = 0x00000441, // 0x0441
        kErrorPrinthead1ChecksumInProcess2                  = 0x00000450, // 0x0450
        kErrorPrinthead2ChecksumInProcess2                  = 0x00000451, // 0x0451
        kErrorPrinthead3ChecksumInProcess2                  = 0x00000452, // 0x0452
        kErrorPrinthead1ReadWriteInProcess2                 = 0x00000453, // 0x0453
        kErrorPrinthead2ReadWriteInProcess2                 = 0x00000454, // 0x0454
        kErrorPrinthead3ReadWriteInProcess2                 = 0x00000455, // 0x0455
        kErrorDeveloperMotorInProcess3                      = 0x00000500, // 0x0500
        kErrorDeveloperSetMotorInProcess3                   = 0x00000501, // 0x0501
        kErrorDrumMotorInProcess3                           = 0x00000502, // 0x0502
        kErrorTonerBottleMotorInProcess3                    = 0x00000503, // 0x0503
        kErrorTransferRollerSetMotorProcess3                = 0x00000504, // 0x0504
        kErrorLED1FocusAdjustmentMotorProcess3              = 0x00000505, // 0x0505
        kErrorLED2FocusAdjustmentMotorProcess3              = 0x00000506, // 0x0506
        kErrorLED3FocusAdjustmentMotorProcess3              = 0x00000507, // 0x0507
        kErrorDeveloperMotorOutOfProcess3                   = 0x00000510, // 0x0510
        kAbnormalOutput1stChargerInProcess3                 = 0x00000520, // 0x0520
        kAbnormalOutputTransferChargerInProcess3            = 0x00000521, // 0x0521
        kAbnormalOutputSeparationChargerInProcess3          = 0x00000522, // 0x0522
        kAbnormalOutputDeveloperBiasInProcess3              = 0x00000523, // 0x0523
        kAbnormalOutputSupplyBiasInProcess3                 = 0x00000524, // 0x0524
        kAbnormalOutputBladeBiasInProcess3                  = 0x00000525, // 0x0525
        kErrorLEDPrinthead1InProcess3                       = 0x00000530, // 0x0530
        kErrorLEDPrinthead2InProcess3                       = 0x00000531, // 0x0531
        kErrorLEDPrinthead3InProcess3                       = 0x00000532, // 0x0532
        kErrorSurfacePotentialSensorInProcess3              = 0x00000533, // 0x0533
        kErrorSurfacePotentialControlInProcess3             = 0x00000534, // 0x0534
        kErrorDensitySensorInProcess3                       = 0x00000535, // 0x0535
        kErrorDensityCompensationInProcess3                 = 0x00000536, // 0x0536
        kErrorStandardCurrentAdjustmentOf1stTransferInProcess3      = 0x00000537, // 0x0537
        kErrorChargerAdjustmentInProcess3                   = 0x00000538, // 0x0538
        kErrorWireCleaningInProcess3                        = 0x00000540, // 0x0540
        kErrorLEDPrintheadCleaningInProcess3                = 0x00000541, // 0x0541
        kErrorPrinthead1ChecksumInProcess3                  = 0x00000550, // 0x0550
        kErrorPrinthead2ChecksumInProcess3                  = 0x00000551, // 0x0551
        kErrorPrinthead3ChecksumInProcess3                  = 0x00000552, // 0x0552
        kErrorPrinthead1ReadWriteInProcess3                 = 0x00000553, // 0x0553
        kErrorPrinthead2ReadWriteInProcess3                 = 0x00000554, // 0x0554
        kErrorPrinthead3ReadWriteInProcess3                 = 0x00000555, // 0x0555
        kErrorDeveloperMotorInProcess4                      = 0x00000600, // 0x0600
        kErrorDeveloperSetMotorInProcess4                   = 0x00000601, // 0x0601
        kErrorDrumMotorInProcess4                           = 0x00000602, // 0x0602
        kErrorTonerBottleMotorInProcess4                    = 0x00000603, // 0x0603
        kErrorTransferRollerSetMotorProcess4                = 0x00000604, // 0x0604
        kErrorLED1FocusAdjustmentMotorProcess4              = 0x00000605, // 0x0605
        kErrorLED2FocusAdjustmentMotorProcess4              = 0x00000606, // 0x0606
        kErrorLED3FocusAdjustmentMotorProcess4              = 0x00000607, // 0x0607
        kErrorDeveloperMotorOutOfProcess4                   = 0x00000610, // 0x0610
        kAbnormalOutput1stChargerInProcess4                 = 0x00000620, // 0x0620
        kAbnormalOutputTransferChargerInProcess4            = 0x00000621, // 0x0621
        kAbnormalOutputSeparationChargerInProcess4          = 0x00000622, // 0x0622
        kAbnormalOutputDeveloperBiasInProcess4              = 0x00000623, // 0x0623
        kAbnormalOutputSupplyBiasInProcess4                 = 0x00000624, // 0x0624
        kAbnormalOutputBladeBiasInProcess4                  = 0x00000625, // 0x0625
        kErrorLEDPrinthead1InProcess4                       = 0x00000630, // 0x0630
        kErrorLEDPrinthead2InProcess4                       = 0x00000631, // 0x0631
        kErrorLEDPrinthead3InProcess4                       = 0x00000632, // 0x0632
        kErrorSurfacePotentialSensorInProcess4              = 0x00000633, // 0x0633
        kErrorSurfacePotentialControlInProcess4             = 0x00000634, // 0x0634
        kErrorDensitySensorInProcess4                       = 0x00000635, // 0x0635
        kErrorDensityCompensationInProcess4                 = 0x00000636, // 0x0636
        kErrorStandardCurrentAdjustmentOf1stTransferInProcess4      = 0x00000637, // 0x0637
        kErrorChargerAdjustmentInProcess4                   = 0x00000638, // 0x0638
        kErrorWireCleaningInProcess4                        = 0x00000640, // 0x0640
        kErrorLEDPrintheadCleaningInProcess4                = 0x00000641, // 0x0641
        kErrorPrinthead1ChecksumInProcess4                  = 0x00000650, // 0x0650
        kErrorPrinthead2ChecksumInProcess4                  = 0x00000651, // 0x0651
        kErrorPrinthead3ChecksumInProcess4                  = 0x00000652, // 0x0652
        kErrorPrinthead1ReadWriteInProcess4                 = 0x00000653, // 0x0653
        kErrorPrinthead2ReadWriteInProcess4                 = 0x00000654, // 0x0654
        kErrorPrinthead3ReadWriteInProcess4                 = 0x00000655, // 0x0655
        /// <summary>
        /// Block 0x07 groups its low byte by hex tens. Motors are 0x00 to 0x07, roller set motors
        /// 0x10 to 0x12, belt skew 0x21 to 0x24, second transfer 0x30 to 0x35 and the encoder 0x40.
        /// </summary>
        kErrorPrintFeedMotor                                = 0x00000700, // 0x0700
        kErrorRegistrationMotor                             = 0x00000701, // 0x0701
        kErrorBelt1Motor                                    = 0x00000702, // 0x0702
        kErrorBelt2Motor                                    = 0x00000703, // 0x0703
        kErrorBelt3Motor                                    = 0x00000704, // 0x0704
        kErrorRegistrationMotor1                            = 0x00000705, // 0x0705
        kErrorRegistrationMotor2                            = 0x00000706, // 0x0706
        kErrorRegistrationMotor3                            = 0x00000707, // 0x0707
        kErrorAdsorptionRollerSetMotor                      = 0x00000710, // 0x0710
        kErrorTransferRollerSetMotor1                       = 0x00000711, // 0x0711
        kErrorTransferRollerSetMotor2                       = 0x00000712, // 0x0712
        kErrorBeltSkew_LeftSide                             = 0x00000721, // 0x0721
        kErrorBeltSkew_RightSide                            = 0x00000722, // 0x0722
        kErrorBeltDeskewMotorHp                             = 0x00000723, // 0x0723
        kErrorBeltDeskewMotor                               = 0x00000724, // 0x0724
        kAbnormalOutput2ndTransferCharge                    = 0x00000730, // 0x0730
        kAbnormalOutputSeparationMinusCharge2ndTransfer     = 0x00000731, // 0x0731
        kAbnormalOutputSeparationPlusCharge2ndTransfer      = 0x00000732, // 0x0732
        kErrorStandardCurrentAdjustment2ndTransfer          = 0x00000733, // 0x0733
        kErrorBeltSkewRollerCurrentDetect                   = 0x00000734, // 0x0734
        kAbnormalOutputSeparationCharger                    = 0x00000735, // 0x0735
        /// <summary>
        /// This differs from kErrorPaperFeedEncoder (0x0020): the names differ only in word order,
        /// and each raw value matches only its own member.
        /// </summary>
        kPaperFeedEncoderError                              = 0x00000740, // 0x0740
        kErrorCounterA                                      = 0x00000800, // 0x0800
        kErrorCounterB                                      = 0x00000801, // 0x0801
        kErrorFuserLowTemp                                  = 0x00000900, // 0x0900
        kErrorFuserOverTemp                                 = 0x00000901, // 0x0901
        kErrorOutOfWeb                                      = 0x00000902, // 0x0902
        /// <summary>
        /// It starts with a capital K, unlike its neighbours. Its value 0x0903 is separate from
        /// kErrorFuserThermostat1 to 3 (0x0906, 0x0907, 0x0909).
        /// </summary>
        KErrorFuserThermostat                               = 0x00000903, // 0x0903
        kErrorFuserOverTempThermistor1                      = 0x00000904, // 0x0904
        kErrorFuserOverTempThermistor2                      = 0x00000905, // 0x0905
        kErrorFuserThermostat1                              = 0x00000906, // 0x0906
        kErrorFuserThermostat2                              = 0x00000907, // 0x0907
        kErrorFuserOverTempThermistor3                      = 0x00000908, // 0x0908
        kErrorFuserThermostat3                              = 0x00000909, // 0x0909
        kErrorFuserMotor                                    = 0x00000920, // 0x0920
        kErrorWebMotor                                      = 0x00000921, // 0x0921
        kErrorStickRollerMotor                              = 0x00000922, // 0x0922
        kErrorFuserExitMotor                                = 0x00000923, // 0x0923
        kErrorFuserPaperFeedTension                         = 0x00000930, // 0x0930
        kErrorBackupDataWrite                               = 0x00000A00, // 0x0A00
        kErrorIO_BoardA                                     = 0x00000A01, // 0x0A01
        kErrorIO_BoardB                                     = 0x00000A02, // 0x0A02
        kErrorFlashMemory                                   = 0x00000A03, // 0x0A03
        kErrorCommunicationHighVoltageBoard1                = 0x00000A04, // 0x0A04
        kErrorCommunicationHighVoltageBoard2                = 0x00000A05, // 0x0A05
        kErrorCommunicationHumidityTemperaturePCB           = 0x00000A06, // 0x0A06
        kErrorMainBoard                                     = 0x00000A20, // 0x0A20
        kErrorMainBoardMemory                               = 0x00000A21, // 0x0A21
        kErrorPrintSequence                                 = 0x00000A30, // 0x0A30
        kErrorKNC1                                          = 0x00000A41, // 0x0A41
        kErrorKNC2                                          = 0x00000A42, // 0x0A42
        kErrorKNC3                                          = 0x00000A43, // 0x0A43
        kErrorKNC4                                          = 0x00000A44, // 0x0A44
        kAbnormalTrans1                                     = 0x00000A51, // 0x0A51
        kAbnormalTrans2                                     = 0x00000A52, // 0x0A52
        kAbnormalTrans3                                     = 0x00000A53, // 0x0A53
        kAbnormalTrans4                                     = 0x00000A54, // 0x0A54
        kAbnormalTrans5                                     = 0x00000A55, // 0x0A55
        kErrorFuse                                          = 0x00000A60, // 0x0A60
        kErrorThermostatA                                   = 0x00000A61, // 0x0A61
        kErrorThermostatB                                   = 0x00000A62, // 0x0A62
        /// <summary>
        /// Block 0x0C holds sensor and adjustment codes. Density adjustment codes are 0x0C00 and
        /// 0x0C00 + n for sensors 1 to 7, colour sensor n (1 to 4) is 0x0C10 + n, and position and
        /// speed adjustments start at 0x0C21.
        /// </summary>
        kErrorDensityAdjustmentSensor                       = 0x00000C00, // 0x0C00
        kErrorDensityAdjustmentSensor1                      = 0x00000C01, // 0x0C01
        kErrorDensityAdjustmentSensor2                      = 0x00000C02, // 0x0C02
        kErrorDensityAdjustmentSensor3                      = 0x00000C03, // 0x0C03
        kErrorDensityAdjustmentSensor4                      = 0x00000C04, // 0x0C04
        kErrorDensityAdjustmentSensor5                      = 0x00000C05, // 0x0C05
        kErrorDensityAdjustmentSensor6                      = 0x00000C06, // 0x0C06
        kErrorDensityAdjustmentSensor7                      = 0x00000C07, // 0x0C07
        kErrorColorSensor1Adjustment                        = 0x00000C11, // 0x0C11
        kErrorColorSensor2Adjustment                        = 0x00000C12, // 0x0C12
        kErrorColorSensor3Adjustment                        = 0x00000C13, // 0x0C13
        kErrorColorSensor4Adjustment                        = 0x00000C14, // 0x0C14
        kErrorLEDPrintheadSkewAdjustment                    = 0x00000C21, // 0x0C21
        kErrorLEDPrintheadVerticalPositionAdjustment        = 0x00000C22, // 0x0C22
        kErrorLEDPrintheadHorizontalPositionAdjustment      = 0x00000C23, // 0x0C23
        kErrorColorRegistrationVerticalAdjustment           = 0x00000C24, // 0x0C24
        kErrorColorRegistrationHorizontalAdjustment         = 0x00000C25, // 0x0C25
        kErrorBeltSpeedAdjustment                           = 0x00000C26, // 0x0C26
        kErrorCutLengthAdjustment                           = 0x00000C27, // 0x0C27
        /// <summary>
        /// Fan and blower codes run from 0x0D01 to 0x0D0D in steps of one.
        /// </summary>
        kErrorCoolingFan1                                   = 0x00000D01, // 0x0D01
        kErrorCoolingFan2                                   = 0x00000D02, // 0x0D02
        kErrorCoolingFan3                                   = 0x00000D03, // 0x0D03
        kErrorCoolingFan4                                   = 0x00000D04, // 0x0D04
        kErrorDCP_CoolingFan1                               = 0x00000D05, // 0x0D05
        kErrorDCP_CoolingFan2                               = 0x00000D06, // 0x0D06
        kErrorController_CoolingFan1                        = 0x00000D07, // 0x0D07
        kErrorController_CoolingFan2                        = 0x00000D08, // 0x0D08
        kErrorFuserBlower1                                  = 0x00000D09, // 0x0D09
        kErrorFuserBlower2                                  = 0x00000D0A, // 0x0D0A
        kErrorPaperAdsorptionFan                            = 0x00000D0B, // 0x0D0B
        kErrorExhaustO3Fan                                  = 0x00000D0C, // 0x0D0C
        kErrorFuserFan                                      = 0x00000D0D, // 0x0D0D
        /// <summary>
        /// Peripheral codes sit apart at 0x7F00 to 0x7F02, well above the engine blocks, which end
        /// at 0x0D0D.
        /// </summary>
        kErrorFolder                                        = 0x00007F00, // 0x7F00
        kErrorStackerCommunication                          = 0x00007F01, // 0x7F01
        kErrorStacker                                       = 0x00007F02, // 0x7F02
    }

    /// <summary>
    /// Image compression as a single code. 0 marks an invalid setting and is also the default, so
    /// an unset field is invalid rather than uncompressed. The values are not contiguous, so they
    /// cannot serve as an array index.
    /// </summary>
    internal enum CODE_COMPRESSION_TYPE : int
    {
        kInvalidCompression = 0,
        kNoCompression      = 1,
        kPackbits           = 32773
    }

    /// <summary>
    /// Deck switching mode as a 64-bit mask. kForceSelectedDeck is 0, the absence of both other
    /// bits, so HasFlag(kForceSelectedDeck) returns true for every value and only an equality test
    /// detects it. Both other bits together give 3, which prints as kNoSwitchDeck, kAutoSwitchDeck.
    /// </summary>
    [Flags]
    internal enum CODE_DECK_AUTO_SWITCH: long
    {
        kForceSelectedDeck                      = 0x00000000,
        kNoSwitchDeck                           = 0x00000001,
        kAutoSwitchDeck                         = 0x00000002,
    }

    /// <summary>
    /// Deck number as a plain code, with decks 1 to 7 equal to their number. The default 0 is
    /// kBypassDeck, not kInvalidDeck (-1), so an unset field reads as the bypass deck.
    /// </summary>
    internal enum CODE_DECK : int
    {
        kInvalidDeck    = -1,
        kBypassDeck     = 0,
        kDeck1          = 1,
        kDeck2          = 2,
        kDeck3          = 3,
        kDeck4          = 4,
        kDeck5          = 5,
        kDeck6          = 6,
        kDeck7          = 7,
    }

    /// <summary>
    /// Resolution as an index code, not a dot count. 1 and 2 select the two listed resolutions, and
    /// 0, the default, is invalid.
    /// </summary>
    internal enum CODE_RESOLUTION : ushort
    {
        kResolution_Invalid         = 0,
        kResolution_0600x0600       = 1,
        kResolution_0600x1200       = 2,
    }

    /// <summary>
    /// Engine status of DorrelorPrinterEngineStatus; its values are the native block's.
    /// </summary>
    internal enum DORRELOR_PRINTER_ENGINE_STATUS : int
    {
    }

    /// <summary>
    /// Next print timing of DorrelorPrinterRunningStatus; its values are the native block's.
    /// </summary>
    internal enum CODE_NEXT_PRINT_TIMING : int
    {
    }
}
