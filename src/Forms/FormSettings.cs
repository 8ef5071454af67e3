/*
 * Keeps the cleaner's last selected tab, its two select-all flags and two lists of unchecked items
 * as per-user settings through ApplicationSettingsBase. Each property reads and writes the base
 * indexer under a key equal to its own name, so renaming a property without its key string
 * detaches it from stored values.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Cleaner.Handler.Forms
{
    /// <summary>
    /// Encapsulates most recently used cleaner settings.
    /// </summary>
    sealed class FormSettings : ApplicationSettingsBase
    {
        #region Properties
        /// <summary>
        /// Defaults to tab 0 when no stored value exists.
        /// </summary>
        [UserScopedSettingAttribute,
        DefaultSettingValueAttribute("0")]
        public int LastTab
        {
            get { return (int)this["LastTab"]; }
            set
            {
                // Negative tab indexes are saved as 0.
                if (value < 0) { value = 0; }
                this["LastTab"] = value;
            }
        }

        [UserScopedSettingAttribute,
        DefaultSettingValueAttribute("False")]
        public bool CacheSelectAllOption
        {
            get { return (bool)this["CacheSelectAllOption"]; }
            set { this["CacheSelectAllOption"] = value; }
        }

        [UserScopedSettingAttribute,
        DefaultSettingValueAttribute("False")]
        public bool RegsitrySelectAllOption
        {
            get { return (bool)this["RegsitrySelectAllOption"]; }
            set { this["RegsitrySelectAllOption"] = value; }
        }

        /// <summary>
        /// No default value is declared, so this may read null until a list is assigned.
        /// </summary>
        [UserScopedSettingAttribute]
        public List<object> UncheckedItemList
        {
            get { return (List<object>)this["UncheckedItemList"]; }
            set { this["UncheckedItemList"] = value; }
        }

        [UserScopedSettingAttribute]
        public List<object> UncheckedItemListReg
        {
            get { return (List<object>)this["UncheckedItemListReg"]; }
            set { this["UncheckedItemListReg"] = value; }
        }
        #endregion
    }
}
