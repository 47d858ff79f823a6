/*
 * Keeps a native list of subtypes, each with a code and a name, which this wrapper owns and frees
 * on dispose. Items are read out as new SubType copies, so changing a returned SubType does not
 * touch the list. Changes reach the list only through AddItem, UpdateItem, DeleteItem and Clear.
 * Names cross to native code as unmanaged ANSI strings, and a positive native result counts as
 * success throughout.
 */
using System;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoObjects.Att
{
	/// <summary>
	/// A plain managed carrier for one item's code and name, with no link back to the list it came
	/// from.
	/// </summary>
	public class SubType
	{
        public Int32 Code;
        public string name;
    }


    public unsafe partial class SubTypes : IDisposable
    {
        readonly NativeSubTypesHandle m_native;

        /// <summary>
        /// Creates a new empty native subtype list that this object owns and frees on dispose.
        /// </summary>
        public unsafe SubTypes()
        {
            m_native = new NativeSubTypesHandle();
            // Memory comes from Module1.@new sized to CSubTypes, and the handle frees it on
            // dispose.
            m_native.op_Assign((CSubTypes*)Module1.@new((uint)sizeof(CSubTypes)));
        }

        #region Members

        /// <summary>
        /// 对象句柄，该方法仅供GAPI自身使用
        /// </summary>
        public IntPtr Handle
        {
            get { return new IntPtr((CSubTypes*)m_native); }
        }

        /// <summary>
        /// 获取子类型数
        /// </summary>
        public Int32 Count
        {
            get
            {
                // A missing native list reads as an empty one.
                if ((CSubTypes*)m_native != null)
                {
                    Int32 nCount = 0;
                    nCount = Module1.SubTypesGetCount((CSubTypes*)m_native);
                    return nCount;
                }

                return 0;
            }
        }

        /// <summary>
        /// 获取字段子类型值
        /// </summary>
        public SubType this[Int32 index]
        {
            get
            {
                SubType subType = null;
                subType = new SubType();
                if (null == subType)
                    return null;
                // The indexer returns whatever GetItem returns, so an index with no item gives
                // null rather than an exception.
                subType = GetItem(index);
                return subType;
            }
        }

        /// <summary>
        /// Copies the code and name of the item at index out of the native list; null when there is
        /// no such item.
        /// </summary>
        public SubType GetItem(Int32 index)
        {
            if ((CSubTypes*)m_native == null)
                return null;
            Int32 code = 0;
            sbyte* name = null;
            // The native call fills code and name through their addresses. A result of zero or
            // less leaves the item unread.
            if (Module1.SubTypesGetItem((CSubTypes*)m_native, index, &code, &name) <= 0)
                return null;
            SubType item = new SubType();
            item.Code = code;
            // The name becomes a managed string here, so the returned SubType holds no native
            // pointer.
            item.name = Module1.UnManagedString2ManagedStringA(name);
            return item;
        }

        /// <summary>
        /// 将子类型集中的所有项清除
        /// </summary>
        public bool Clear()
        {
            if ((CSubTypes*)m_native == null)
                return false;
            Int32 ret = 0;
            ret = Module1.SubTypesClear((CSubTypes*)m_native);
            if (ret > 0)
                return true;
            else
                return false;

        }
        /// <summary>
        /// 将子类型项存放到子类型集的后面，成为最后一个子类型项
        /// </summary>
        /// <param name="item">子类型项</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool AddItem(SubType item)
        {
            if ((CSubTypes*)m_native == null || item == null)
                return false;

            Int32 ret = 0;

            using (UnmanagedString bystDescTxt = new UnmanagedString(null))
            {
                // The converted name is handed to UnmanagedString. Its Dispose runs at the end of
                // the using block, after the native add, so the buffer stays valid for that call.
                bystDescTxt.Assign(Module1.ManagedString2UnmanagedStringA(item.name));
                ret = Module1.SubTypesAddItem((CSubTypes*)m_native, item.Code, (sbyte*)bystDescTxt);
            }

            if (ret > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 修改子类型项
        /// </summary>
        /// <param name="index">子类型项的索引</param>
        /// <param name="item">子类型项</param>
        /// <returns>如果成功的话返回真，失败返回假</returns>
        public bool UpdateItem(Int32 index, SubType item)
        {
            if ((CSubTypes*)m_native == null || item == null)
                return false;

            Int32 ret = 0;

            sbyte* bystDescTxt = null;

            bystDescTxt = Module1.ManagedString2UnmanagedStringA(item.name);

            // The index is passed through unchecked, and the native list decides whether it is in
            // range.
            ret = Module1.SubTypesUpdateItem((CSubTypes*)m_native, index, item.Code, bystDescTxt);

            if (null != bystDescTxt)
            {
                Module1.FreeUnmanagedBuffer(bystDescTxt);
                bystDescTxt = null;
            }

            if (ret > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 根据索引值删除子类型项
        /// </summary>
        /// <param name="index">子类型项的索引值</param>
        /// <returns>删除成功返回true，失败返回false</returns>
        public bool DeleteItem(Int32 index)
        {

            // Negative indexes are rejected here before they reach native code.
            if ((CSubTypes*)m_native == null || index < 0)
                return false;

            Int32 ret = 0;
            ret = Module1.SubTypesDeleteItem((CSubTypes*)m_native, index);

            if (ret > 0)
                return true;
            return false;
        }
        #endregion
        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path frees the native list.
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedState() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


    }

  
}
