namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Host functions the server can have an Open API printer execute.
    /// </summary>
    public enum LantavoOpenApiExecuteFunction
    {
        WireCleaning,
        HeadCleaning,
        DensityAdjust,
        HeadJointAdjustment,
        TonerSetup,
        TonerRecovery,
        TonerSupply,
        AutoFocus,
        WasteBottleChg,
        RequestTrimSheet,
        ClearSettings,
        EnexGoodless,
        EnexColdsleep,
        EnexStandby,
        EnexPwrdown,
        ClearStacker,
        ClearStopAfterShortPaper,
    }
}
