/*
 * Folder error codes held in a plain int enum, where zero means no error and every other member
 * names one 32-bit code. Blank lines split the members into four groups, and most values in a
 * group share their upper bytes, for example 0x000101xx–0x000103xx in the first group and
 * 0x000109xx in the second. Because the enum is not Flags, a native code with no member still
 * casts to this type, but Enum.IsDefined returns false and ToString yields the bare number.
 */
namespace De.Lantavo.Printer.OpenApi
{
    internal enum OpenApiFolderErrorCode
    {
        NoError = 0,
        ErrorEepromTransfer = 0x00010101,
        ErrorCommunicationFanFoldToCrossFold = 0x00010102,
        BadCommunicationFanFoldToCrossFold = 0x00010103,
        WrongCommunicationFanFoldToCrossFold = 0x00010104,
        DataExchangeFailedFromFanFoldToCrossFold = 0x00010105,
        DataExchangeFailedToFanFoldFromCrossFold = 0x00010106,
        DataTransferFailedFromFanFoldToCrossFold = 0x00010107,
        DataTransferFailedToFanFoldFromCrossFold = 0x00010108,
        NoRespondFromFanFold = 0x00010109,
        NoRespondFromCrossFold = 0x00010110,
        CoverOpen = 0x00010111,
        LicenseError = 0x00010112,
        SheetManagementError = 0x00010201,
        NoContactToFanFoldOnInit = 0x00010202,
        NoContactToCrossFoldOnInit = 0x00010203,
        NoContactToModuleOnInit = 0x00010204,
        FanFoldResultCodeIsNoIO = 0x00010301,
        FanFoldResultCodeIsTimeOut = 0x00010302,
        FanFoldResultCodeIsUnknown = 0x00010303,
        CrossFoldResultCodeIsNoIO = 0x00010304,
        CrossFoldResultCodeIsTimeOut = 0x00010305,
        CrossFoldResultCodeIsUnknown = 0x00010306,
        ErrorCountingSheets = 0x00010307,
        TooManySheetsInFolder = 0x00001300,

        /// <summary>
        /// Reset, initialisation and start-up failures; the names tell no contact apart from a
        /// time-out and say whether one or both fold units were involved.
        /// </summary>
        NoContactResettingFanFoldCrossFold = 0x00010901,
        TimeOutResettingFanFold = 0x00010902,
        TimeOutResettingCrossFold = 0x00010903,
        NoContactInitializingFanFoldCrossFold = 0x00010904,
        TimeOutInitializingFanFoldCrossFold = 0x00010906,
        NoContactStartingFanFoldCrossFold = 0x00010907,
        TimeOutStartingFanFoldCrossFold = 0x00010908,
        ParameterTransferToFanFoldCrossFoldFailed = 0x00010909,
        CheckingEepromInFanFoldCrossFoldFailed = 0x00010910,

        /// <summary>
        /// PrinterSendsError, 0x00130001, is the only member with upper word 0x0013. The LB and jam
        /// codes after it carry upper word 0x0002 or 0x0003.
        /// </summary>
        PrinterSendsError = 0x00130001,
        LB1Cut = 0x00022201,
        LB2Cut = 0x00022202,
        LB3Cut = 0x00022203,
        LB4Cut = 0x00022204,
        LB5Cut = 0x00022205,
        LB0Cut = 0x00022206,
        LB7NotPresent = 0x00022210,
        NoPaperAtLB1 = 0x00022601,
        NoPaperAtLB0 = 0x00022607,
        NoPaperExitJamAtLB8 = 0x00022608,
        NoPaperAtLB4 = 0x00022609,
        JamAtLB0A = 0x00022640,
        LB10Cut = 0x00035201,
        LB11Cut = 0x00035202,
        LB12Cut = 0x00035203,
        LB14Cut = 0x00035204,
        LB18Cut = 0x00035212,
        ErrorInitializingTiltTray = 0x00035217,
        PaperJammedBetweenFanFoldAndLB10 = 0x00038401,
        NoPaperAtLB11LB12 = 0x00038402,
        JamAtFanFoldExitLB8 = 0x00038403,
        PaperDoesNotLeaveLB11LB12 = 0x00038404,
        JamBetweenLB11LB12AndCrossFoldExitSensor = 0x00038412,
        JamAtCrossFoldExitSensor = 0x00038413,
        CsvFileError = 0x00038442,

        /// <summary>
        /// Declaration order is not numeric order here: ErrorOnMotorEndStage (0x00044100) follows
        /// ReInforcementUnitNotReady (0x00044101), so member order cannot be used to sort or range
        /// over these codes.
        /// </summary>
        ReInforcementUnitNotReady = 0x00044101,
        ErrorOnMotorEndStage = 0x00044100,
        NoTapeOrLBDamaged = 0x00044103,
        JamNearKnife = 0x00044104,
        NoTabUnitInstalled = 0x00044105
    }
}
