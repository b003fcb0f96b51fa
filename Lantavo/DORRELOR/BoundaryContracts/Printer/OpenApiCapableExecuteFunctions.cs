/*
 * Flags marking executable functions, one bit each; these bits are not the values of
 * OpenApiExecuteFunction, where HeadCleaning is 5 but here it is 8, so map by name, not by cast.
 */
namespace DORRELOR.BoundaryContracts.Printer;

[Flags]
public enum OpenApiCapableExecuteFunctions
{
    WarmSleep = 1 << 0,
    ColdSleep = 1 << 1,
    WireCleaning = 1 << 2,
    HeadCleaning = 1 << 3,
    DensityAdjustment = 1 << 4,
    HeadJointAdjustment = 1 << 5,
    TonerSetup = 1 << 6,
    TonerSupply = 1 << 7,
    TonerRecovery = 1 << 8,
    AutoFocus = 1 << 9,
    ClearStackerFull = 1 << 10,
    WasteBottleChanged = 1 << 11
}
