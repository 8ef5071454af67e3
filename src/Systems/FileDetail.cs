/*
 * Holds one file's size, short name and full path as a mutable value type. Clear resets all three
 * fields, and ToString shows the trimmed short name when one is set.
 */
namespace Cleaner.Handler.Systems
{
	/// <summary>
	/// 文件详细信息结构定义
	/// </summary>
    internal struct FileDetail
    {
        ///结构中不能包含显式参数为空的构造器
        private long _fileSize;
        /// <summary>
        /// Read and written through NameShort, and ToString uses it as the display text.
        /// </summary>
        private string _name;
        private string _fullPath;
        
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize
	    {
		    get
		    {
			    return _fileSize;
		    }
		    set 
		    { 
			    _fileSize = value;
		    }
	    }
        /// <summary>
        /// 短文件名
        /// </summary>
        public string NameShort
	    {
		    get
		    {
			    return _name;
		    }
		    set 
		    { 
			    _name = value;
		    }
	    }
        /// <summary>
        /// 长文件名
        /// </summary>
        public string FullPath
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
        /// 清空当前文件信息
        /// </summary>
        internal void Clear()
        {
            _fullPath = null;
            _name     = null;
            // After Clear the struct matches default(FileDetail): both strings are null and the
            // size is zero.
            _fileSize = 0L;
        }
        #region 重写的方法
        /// <summary>
        /// 将当前文件信息用字符串表示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if(!string.IsNullOrEmpty(_name))
            {
                return _name.Trim();
            }
            // With a null or empty name this falls back to ValueType.ToString, which gives the
            // struct's type name.
            return base.ToString();
        }

        #endregion
    }// end FileDetail
}
