using System;
using Microsoft.Win32;

namespace AlnoZa.Utils
{
    /// <summary>
    /// Reads and writes registry values.
    /// </summary>
    public static class Regedit
    {
        /// <summary>
        /// Reads an integer value, or the default when the key or value is missing.
        /// </summary>
        /// <param name="localMachine">True for the local machine hive, false for the current user's.</param>
        public static int ReadInt(bool localMachine, string key, string name, int defaultValue)
        {
            using (RegistryKey regKey = GetHive(localMachine).OpenSubKey(key))
            {
                object value = regKey?.GetValue(name);
                return value == null ? defaultValue : Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Writes a value, creating the key when it is missing.
        /// </summary>
        /// <param name="localMachine">True for the local machine hive, false for the current user's.</param>
        public static void WriteValue(bool localMachine, string key, string name, object value)
        {
            using (RegistryKey regKey = GetHive(localMachine).CreateSubKey(key))
            {
                regKey.SetValue(name, value);
            }
        }

        private static RegistryKey GetHive(bool localMachine)
        {
            return localMachine ? Registry.LocalMachine : Registry.CurrentUser;
        }
    }
}
