namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Functions an Open API printer can execute; WireCleaning is the name the bidi module uses for CleanWire.
    /// </summary>
    [Flags]
    public enum LantavoOpenApiCapableExecuteFunction
    {
        None = 0,
        WarmSleep = 1 << 0,
        ColdSleep = 1 << 1,
        CleanWire = 1 << 2,
        CleanHead = 1 << 3,
        AdjustmentDensity = 1 << 4,
        AlignHeadJoint = 1 << 5,
        AutoFocus = 1 << 6,
        TonerSetup = 1 << 7,
        TonerSupply = 1 << 8,
        TonerRecovery = 1 << 9,
        WasteTonerFull = 1 << 10,
        ClearStackerFull = 1 << 11,
        WireCleaning = CleanWire,
    }
}
