/*
 * Groups a list of RegistryItem values under a Guid generated at construction, so that one set of
 * registry entries can be told apart from another. ClearAll empties the list but keeps the same
 * id.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Cleaner.Handler.Systems
{
    /// <summary>
    /// 注册表值复合成的一个item  不是结构了哟
    /// 它包含了valuename、valuedata、valuedatakind和...的实例列表
    /// </summary>
    [Serializable]
    internal sealed class RegistryKeyValuePair : MarshalByRefObject
    {
        private readonly Guid _unitId;
        private readonly List<RegistryItem> _registryItemList;

        /// <summary>
        /// 唯一标识单元
        /// </summary>
        public Guid UnitID
        {
            get { return _unitId; }
        }

        /// <summary>
        /// 注册表值条目
        /// </summary>
        public List<RegistryItem> RegistryItemList
        {
            // Returns the list object itself rather than a copy, so items added through this
            // property are the ones ClearAll later removes.
            get { return _registryItemList; }
        }

        public RegistryKeyValuePair()
        {
            // 生成新的唯一值
            _unitId = Guid.NewGuid();
            // 分配内存
            if(_registryItemList == null)
            {
                // The field is always null at this point, so every instance starts with an empty
                // list of capacity zero that grows on its first Add.
                _registryItemList = new List<RegistryItem>(0);
            }    
        }

        public void ClearAll()
        {
            if(_registryItemList != null)
            {
                _registryItemList.Clear();
            }            
        }
    }
}
