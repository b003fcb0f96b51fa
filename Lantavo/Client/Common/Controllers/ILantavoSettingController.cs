namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The client's own settings.
    /// </summary>
    public interface ILantavoSettingController
    {
        LantavoClientSetting Setting { get; }

        void UpdateSetting(LantavoClientSetting setting);
    }
}
