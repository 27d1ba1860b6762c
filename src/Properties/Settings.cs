/*
 * Each property reads and writes the base class's indexer under its own name, so the property name
 * and the string key must agree. Defaults are given as strings and converted to the property's
 * type, for example "2" becomes 2m. Changes stay in memory until Save is called, and a new
 * Settings instance then reads what was saved, which the tests rely on.
 */
using System.Configuration;

namespace FileExtractor.Properties
{
    // The user's settings, kept between runs by the settings provider of the .NET Framework (user.config).
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Holds the passwords joined by '|', for example "alt|neu" for two, in the order their
        /// buttons appear; the empty default means no passwords.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string _pwString { get { return (string) this["_pwString"]; } set { this["_pwString"] = value; } }

        /// <summary>
        /// Folder the RAR programs are taken from; the tests copy Unrar.exe into the folder they
        /// set here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string _rarPath { get { return (string) this["_rarPath"]; } set { this["_rarPath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool _autoExit { get { return (bool) this["_autoExit"]; } set { this["_autoExit"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _createSubDir { get { return (bool) this["_createSubDir"]; } set { this["_createSubDir"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _delArchiveAfter { get { return (bool) this["_delArchiveAfter"]; } set { this["_delArchiveAfter"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _extractInSourceDir { get { return (bool) this["_extractInSourceDir"]; } set { this["_extractInSourceDir"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _copyLastDir { get { return (bool) this["_copyLastDir"]; } set { this["_copyLastDir"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _keepBrokenFiles { get { return (bool) this["_keepBrokenFiles"]; } set { this["_keepBrokenFiles"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _useThreads { get { return (bool) this["_useThreads"]; } set { this["_useThreads"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _overrideExistingFiles { get { return (bool) this["_overrideExistingFiles"]; } set { this["_overrideExistingFiles"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool _alwaysOnTop { get { return (bool) this["_alwaysOnTop"]; } set { this["_alwaysOnTop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool _suppressErrorWindow { get { return (bool) this["_suppressErrorWindow"]; } set { this["_suppressErrorWindow"] = value; } }

        /// <summary>
        /// Kept as decimal; the default "2" converts to 2m.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public decimal _numOfThreads { get { return (decimal) this["_numOfThreads"]; } set { this["_numOfThreads"] = value; } }

        /// <summary>
        /// Index of the chosen extraction program, 0 by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int _useExeFile_Index { get { return (int) this["_useExeFile_Index"]; } set { this["_useExeFile_Index"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int _showExeFile { get { return (int) this["_showExeFile"]; } set { this["_showExeFile"] = value; } }

        /// <summary>
        /// Window position; both coordinates are 0 by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int _windowPosX { get { return (int) this["_windowPosX"]; } set { this["_windowPosX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int _windowPosY { get { return (int) this["_windowPosY"]; } set { this["_windowPosY"] = value; } }
    }
}
