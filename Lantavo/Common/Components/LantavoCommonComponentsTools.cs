namespace De.Lantavo.Common.Components
{
  /// <summary>
  /// Class holding common tools for components.
  /// </summary>
  public static class LantavoCommonComponentsTools
  {
    /// <summary>
    /// The name of the global standalone mutex instance.
    /// </summary>
    public const string StandaloneMutexName = "Global\\LantavoOfflineServer(Standalone)";
  }
}
