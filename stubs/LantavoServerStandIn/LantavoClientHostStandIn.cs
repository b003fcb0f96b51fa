// Stand-in for the client program that hosts the client controllers (not part of this code base): its
// connection controller, which is logged on to the server while told so, and its setting
// controller, which keeps the client's settings in memory.
using De.Lantavo.Client.Common.Controllers;

namespace De.Lantavo.StandIn
{
    public class LantavoClientHostStandIn : ILantavoConnectionController, ILantavoSettingController
    {
        public bool IsLoggedOn { get; set; } = true;

        public LantavoClientSetting Setting { get; private set; } = new LantavoClientSetting();

        /// <summary>
        /// Counts how often the settings were stored.
        /// </summary>
        public int UpdateCount { get; private set; }

        public void UpdateSetting(LantavoClientSetting setting)
        {
            Setting = setting;
            UpdateCount++;
        }
    }
}
