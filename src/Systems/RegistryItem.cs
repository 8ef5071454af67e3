/*
 * Describes one registry value as serializable data: its root location, key path, value name,
 * value kind and data. ShortPathName derives the last path segment from FullPath. ToString labels
 * the item by its value name or, if that is empty, by that segment. A StringBuilder used by
 * ToString and a cached empty instance are static fields, so every RegistryItem shares them.
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// 结构里不能有别的引用类型
    /// 只能设置数据   不是写逻辑
    /// </summary>
    [Serializable]
    internal struct RegistryItem
    {
        private ExpLocations _location;
        private string _fullPath;
        private string _valueName;
        private RegistryValueKind _registryKind;
        private Object _data;
        #region 不应该序列化的成员

        /// <summary>
        /// Static, so ToString on any instance reuses this one builder instead of allocating a new
        /// one each time.
        /// </summary>
        [NonSerialized]
        private static StringBuilder _builder;
        [NonSerialized]
        private static RegistryItem _emptyItem;

        #endregion

        /// <summary>
        /// 父注册表数目标识
        /// </summary>
        public ExpLocations RootLocation
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }
        /// <summary>
        /// 注册表项的物理地址全名
        /// </summary>
        internal string FullPath
        {
            get
            {
                return _fullPath;
            }
            set
            {
                _fullPath = value;
            }
        }
        /// <summary>
        /// 注册表全称的直接父项名称
        /// </summary>
        public string ShortPathName
        {
            get
            {
                string folder = string.Empty;
                if(!string.IsNullOrEmpty(_fullPath))
                {
                    if(_fullPath.Contains("\\"))
                    {
                        // For "Software\\App\\Key" the substring starts at the last backslash,
                        // giving "\\Key", and the trim removes the backslash and spaces to leave
                        // "Key"; a path ending in a backslash, such as "A\\B\\", trims to an empty
                        // string.
                        folder = _fullPath.Substring(_fullPath.LastIndexOf('\\'));
                        folder = folder.Trim(' ', '\\');
                        return folder;
                    }
                    // A path with no backslash yields an empty string, not the path itself.
                    return folder;
                }
                return folder;
            }
        }
        /// <summary>
        /// 待清理的注册表值名称
        /// </summary>
        public string ValueName
        {
            get
            {
                return _valueName;
            }
            set
            {
                _valueName = value;
            }
        }
        /// <summary>
        /// Gets the data kind of the value that is stored in the Windows Registry.
        /// </summary>
        public RegistryValueKind ValueKind
        {
            get
            {
                return _registryKind;
            }
            set
            {
                _registryKind = value;
            }
        }
        /// <summary>
        /// 注册表子项名称的值对象
        /// </summary>
        public Object Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
        /// <summary>
        /// 将当前项用字符串表示
        /// </summary>
        /// <returns> A string that represents the current RegistryItem instance</returns>
        public override string ToString()
        {
            if(_builder == null)
            {
                _builder = new StringBuilder();
            }else
            {
                // Setting Length to zero empties the shared builder so that text from an earlier
                // call is not carried into this result.
                _builder.Length = 0;
            }
           
                // The value name takes priority, and the key's last segment is used only when the
                // value name is empty; with neither, an empty string is returned.
                if(!string.IsNullOrEmpty(ValueName))
                {
                    _builder.Append(ValueName).Append(CleaningOptimization.Space);
                }
                else if(!string.IsNullOrEmpty(ShortPathName))
                {
                    _builder.Append(ShortPathName).Append(CleaningOptimization.Space);
                }
            return _builder.ToString();
        }

        /// <summary>
        /// Returns a default RegistryItem instance
        /// </summary>
        internal static RegistryItem Empty
        {
            get
            {
                // The cached item is rebuilt whenever its data is null or its path is empty, and
                // nothing here sets either, so each call returns a copy of an all-default
                // RegistryItem.
                if(_emptyItem._data == null || string.IsNullOrEmpty(_emptyItem._fullPath))
                {
                    _emptyItem = new RegistryItem();
                }
                return _emptyItem;
            }
        }
    }// end RegistryItem
}
