// Stand-in for the outside library Fzerpns.CommonService (configuration, logging, value
// conversion, application context, cache and decryption), which cannot be had here. Only the
// members that src/ calls are written.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Practices.Unity;

namespace Fzerpns.CommonService
{
    public static class ConfigurationUtil
    {
        /// <summary>Reads an app setting of the program's own .config as it is now; empty or missing gives the default.</summary>
        public static string GetAppSettingString(string key, string defaultValue)
        {
            var file = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var settings = ConfigurationManager.OpenMappedExeConfiguration(file, ConfigurationUserLevel.None).AppSettings.Settings;
            string value = settings[key]?.Value;
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }

    public static class LogHelper
    {
        private static readonly object sync = new object();

        /// <summary>Appends a line to Log/log.txt in the program's folder.</summary>
        public static void RunLogger(string message, Exception ex = null)
        {
            try
            {
                string dir = Path.Combine(Application.StartupPath, "Log");
                Directory.CreateDirectory(dir);
                lock (sync)
                {
                    File.AppendAllText(Path.Combine(dir, "log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message + (ex == null ? "" : " " + ex) + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    public static class ObjectExtensions
    {
        /// <summary>The value as text; a missing value (null or DBNull) gives the default, an empty text stays empty.</summary>
        public static string ConvertString(this object value, string defaultValue = "")
        {
            return value == null || value is DBNull ? defaultValue : value.ToString();
        }

        public static bool ConvertBoolean(this object value, bool defaultValue)
        {
            return bool.TryParse(value.ConvertString(), out bool result) ? result : defaultValue;
        }

        public static int ConvertInt32(this object value, int defaultValue)
        {
            return int.TryParse(value.ConvertString(), out int result) ? result : defaultValue;
        }
    }

    public static class FzAppContext
    {
        public static string AppDirectory { get; set; }
    }

    public enum NetworkAccessMode
    {
        CS
    }

    public static class MyAppContext
    {
        public static IUnityContainer MainAppContainer { get; set; }
        public static NetworkAccessMode CurAccessMode { get; set; }
    }

    public abstract class MyCacheItem
    {
        public string Key { get; set; }
        public abstract object Refresh();
    }

    public static class CacheHelper
    {
        private static readonly Dictionary<string, object> cache = new Dictionary<string, object>();

        /// <summary>Stores the item's fresh value under its key, replacing what was there.</summary>
        public static void ForceAddCache(MyCacheItem item)
        {
            object value = item.Refresh();
            lock (cache)
            {
                cache[item.Key] = value;
            }
        }
    }

    public static class DEncryptHelper
    {
        // The stand-in's own scheme: AES-CBC, key and IV from SHA-256 of a fixed phrase, Base64 text.
        private static readonly byte[] secret = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("stubs.DEncryptHelper"));

        public static string Decrypt(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = secret;
                byte[] iv = new byte[16];
                Array.Copy(secret, iv, 16);
                aes.IV = iv;
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
