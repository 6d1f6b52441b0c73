/*
 * Stores and reads string values under one fixed subkey of the current user's registry hive,
 * creating the subkey on first use. In both methods, errors are reported in a message box instead
 * of being thrown.
 */
using System;

namespace VirtualMonitor
{
    public static class RegistryHelper
    {
        public static void SaveToRegistry(string strName, string strValue)
        {
            try
            {
                Microsoft.Win32.RegistryKey objRegKey;

                // The key is opened writable so SetValue works. CreateSubKey covers the first run,
                // when the key does not exist yet.
                objRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\BradeNor\\Freeware\\VMwareMonitor", true);

                if (null == objRegKey)
                    objRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\BradeNor\\Freeware\\VMwareMonitor");

                objRegKey.SetValue(strName, strValue);
            }
            catch (Exception objException)
            {
                MessageBox.Show(objException.Message, System.Drawing.SystemIcons.Error);
            }
        }

        public static string ReadFromRegistry(string strName)
        {
            string strValue = string.Empty;

            try
            {
                Microsoft.Win32.RegistryKey objRegKey;

                objRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\BradeNor\\Freeware\\VMwareMonitor", true);

                // Reading has a side effect: a missing key or value is created with an empty
                // string, so later reads find it and the caller gets an empty string rather than
                // null.
                if (null == objRegKey)
                {
                    objRegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\BradeNor\\Freeware\\VMwareMonitor");
                    objRegKey.SetValue(strName, string.Empty);
                }
                else
                {
                    if (null == objRegKey.GetValue(strName))
                        objRegKey.SetValue(strName, string.Empty);
                    else
                        strValue = objRegKey.GetValue(strName).ToString();
                }
            }
            catch (Exception objException)
            {
                MessageBox.Show(objException.Message, System.Drawing.SystemIcons.Error);
            }

            // Empty when the value was missing or an exception occurred.
            return strValue;
        }
    }
}
