/*
 * Keeps the program's persisted settings in two static dictionaries, one for integers and one for
 * strings, keyed by the public name constants. The static constructor first fills each key with a
 * default, then overwrites any key for which the current user's registry key holds a value of the
 * matching type; SaveToRegistry writes every entry back. Loading only visits keys that already
 * exist, so a new setting must get a default in setDefaults before it can ever be loaded.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace NewDemo
{
    static class Settings
    {
        #region Class Members

        private const string registryKeyPath = @"Software\A Sharper Scaling";

        public const string SourceFolder = "SourceFolder";
        public const string OutputFolder = "OutputFolder";
        public const string SizingMode = "SizingMode";
        public const string TargetWidth = "TargetWidth";
        public const string TargetHeight = "TargetHeight";
        public const string Scaling = "Scaling";
        public const string Compare = "Compare";
        public const string CompareType = "CompareType";

        public const string BulkSourceFolder = "BulkSourceFolder";
        public const string BulkOverwriteSource = "BulkOverwriteSource";
        public const string BulkOutputFolder = "BulkOutputFolder";
        public const string BulkSizingMode = "BulkSizingMode";
        public const string BulkSizingValue = "BulkSizingValue";
        public const string BulkFormat = "BulkFormat";

        /// <summary>
        /// Readonly fixes only the dictionary references; callers read and write entries freely, as
        /// in Settings.Num[Settings.Compare] ^= 1.
        /// </summary>
        public static readonly Dictionary<string, int> Num;
        public static readonly Dictionary<string, string> Text;

        #endregion Class Members

        #region Constructor

        static Settings()
        {
            Num = new Dictionary<string, int>();
            Text = new Dictionary<string, string>();

            // Order matters: loadFromRegistry iterates the keys that setDefaults created, so
            // swapping these calls would load nothing.
            setDefaults();
            loadFromRegistry();
        }

        #endregion Constructor

        #region Public Methods

        public static void SaveToRegistry()
        {
            // CreateSubKey opens the key or creates it, so saving also works when no settings were
            // ever stored.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyPath);

            foreach (KeyValuePair<string, int> value in Num)
            {
                key.SetValue(value.Key, value.Value);
            }

            foreach (KeyValuePair<string, string> value in Text)
            {
                key.SetValue(value.Key, value.Value);
            }

            key.Close();
        }

        #endregion Public Methods

        #region Private Methods

        private static void loadFromRegistry()
        {
            // OpenSubKey returns null when the key does not exist, and then every default stays as
            // set.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyPath);
            if (key != null)
            {
                //load integral settings
                foreach (string setting in Num.Keys.ToArray())
                {
                    object value = key.GetValue(setting);
                    // A stored value of the wrong type, such as a string under a Num name, is
                    // skipped and the default is kept.
                    if (value != null && value is int)
                    {
                        Num[setting] = (int)value;
                    }
                }

                //load text fields settings
                foreach (string setting in Text.Keys.ToArray())
                {
                    object value = key.GetValue(setting);
                    if (value != null && value is string)
                    {
                        Text[setting] = (string)value;
                    }
                }

                key.Close();
            }
        }

        private static void setDefaults()
        {
            Text[SourceFolder] = "";
            Text[OutputFolder] = "";
            Text[SizingMode] = "";

            Num[TargetWidth] = 1000;
            Num[TargetHeight] = 1000;
            Num[Scaling] = 200;
            // Any nonzero value turns the comparison view on; the toggle flips it between 0 and 1.
            Num[Compare] = 1;

            Text[CompareType] = "c";

            Text[BulkSourceFolder] = "";
            Num[BulkOverwriteSource] = 0;
            Text[BulkSizingMode] = "s";
            Num[BulkSizingValue] = 200;
            Text[BulkOutputFolder] = "";
            Text[BulkFormat] = ".";
        }

        #endregion Private Methods
    }
}
