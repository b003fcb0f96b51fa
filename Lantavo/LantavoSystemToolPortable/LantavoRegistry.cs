using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LantavoSystemToolPortable
{
    /// <summary>
    /// Access to the Windows registry.
    /// </summary>
    public static class LantavoRegistry
    {
        /// <summary>
        /// Opens a key below HKEY_LOCAL_MACHINE for reading.
        /// </summary>
        /// <param name="subKeyName">The path of the key.</param>
        /// <returns>The key, or null when it does not exist or the system has no registry.</returns>
        public static RegistryKey GetLocalMachineRegistryKey(string subKeyName)
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return null;
            }
            return Registry.LocalMachine.OpenSubKey(subKeyName, false);
        }
    }
}
