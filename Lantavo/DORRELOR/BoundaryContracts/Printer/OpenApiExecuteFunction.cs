/*
 * Names a single function to execute; the values are implicit, from CancelSleep at 0 to 16, so
 * inserting a member shifts every later value, and they do not line up with the bits of
 * OpenApiCapableExecuteFunctions.
 */
namespace DORRELOR.BoundaryContracts.Printer;

public enum OpenApiExecuteFunction
{
    CancelSleep,                 //  0
    WarmSleep,                   //  1
    ColdSleep,                   //  2
    PowerOff,                    //  3
    WireCleaning,                //  4
    HeadCleaning,                //  5
    DensityAdjustment,           //  6
    HeadJointAdjustment,         //  7
    TonerSetup,                  //  8
    TonerSupply,                 //  9
    PrintTrimSheet,              // 10
    SetFeeders,                  // 11
    TonerRecovery,               // 12
    AutofocusAdjustment,         // 13
    ClearStackerFull,            // 14
    ClearStopAfterShortPaper,    // 15
    ClearWasteBottleFull         // 16
}
