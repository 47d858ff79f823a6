/*
 * Wraps a native unique-value 3D theme and forwards item edits, the classification expression and
 * the default info to G3DTHEME_ functions. It uses the same two-pointer layout and ownership rules
 * as SimpleTheme3D. The handle constructor adopts a pointer owned elsewhere. The parameterless
 * constructor creates and owns a native theme until a collection takes it. Methods that return int
 * give -1 when the native theme or a needed argument is missing, except GetItemCount, which gives
 * 0. GetExpression and GetAllOtherDataItemInfoSource give null instead. Strings go to native code
 * as ANSI buffers that are freed right after each call.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 单值专题
    /// </summary>
    public partial class UniqueTheme3D : Theme3D
    {
        #region 变量

        // 原生指针
        private unsafe CG3DUniqueTheme* m_native_inner=null;

        #endregion

        #region 构造函数

         //
        // 摘要:
        //   构造对象时指定原生指针
        //
        // 参数:
        //  handle:
        //     原生对象指针
        public unsafe UniqueTheme3D(IntPtr handle)
            : base(handle)
        {
            bool flag = false;
            try
            {
                // Both pointers hold one address; if an exception escapes before flag is set, the
                // finally disposes the base object.
                this.m_native_inner = (CG3DUniqueTheme*)(void*)handle;
                this.m_native = (G3DTheme*)m_native_inner;
                // Now m_native is valid
                flag = true;
                return;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        //
        // 摘要:
        //     构造一个单值专题
        //
        // 返回结果:
        //     构造好的单值专题。
        public unsafe UniqueTheme3D()
        {
            bool flag = false;
            try
            {
                unsafe
                {
                    // No null check follows, so a failed create leaves both pointers null: Type
                    // then reports Unknown, Handle returns zero and the item methods return -1.
                    this.m_native_inner = Module1.G3DTHEME_CreateUniqueTheme();
                    this.m_native = (G3DTheme*)this.m_native_inner;
                }
                // Now m_native is valid
                flag = true;
                return;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion
        #region IDispose的实现

        /// <summary>
        /// Frees the native theme only while this wrapper owns it; once a theme collection has
        /// taken it (Themes3D.Append clears m_isFree) it is left to the collection.
        /// </summary>
        private unsafe void DeleteHandle()
        {
            if (m_isFree && m_native_inner != null)
            {
                Module1.delete(m_native_inner);
                m_native_inner = null;
                m_native = null;
            }
        }
        // 释放对象
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // base.Dispose runs in the finally, so it is reached even if the native delete
                // throws.
                try
                {
                    DeleteHandle();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // On the finalizer path an owned native theme is still deleted before the base
                    // gets disposing false.
                    DeleteHandle();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        #region 属性

        #region 属性

        //
        // 摘要:
        //   获取单值专题的类型
        //
        // 返回结果:
        //   专题的类型。
        public override Theme3DType Type
        {
            get
            {
                unsafe
                {
                    if (m_native_inner == null)
                        return Theme3DType.Unknown;
                    else
                    {
                        // A live native pointer is enough to report the unique type; native code
                        // is not asked.
                        return Theme3DType.Type_3DUniqueTheme;
                    }

                }
            }
        }

        #endregion

        #region 其他属性
        //
        // 摘要:
        //    得到指针
        //
        // 返回结果:
        //   IntPtr
        //
        // 摘要:
        //    获取本对象的原生对象指针
        public override unsafe IntPtr Handle
        {
            get
            {
                unsafe
                {
                    if (m_native_inner == null)
                        return new IntPtr(0);
                    else
                    {
                        // Returns the typed pointer, the same address as m_native, which
                        // Themes3D.Append passes to native code.
                        return new IntPtr((void*)this.m_native_inner);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region 函数接口

        //
        // 摘要:
        //    设置默认渲染方式
        //
        // 参数:
        //  geoInfo:
        //     默认渲染方式
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int SetDefaultInfo(RalteTec.GeoMap.ThemeInfo geoInfo)
        {
            unsafe
            {
                if (m_native_inner == null)
                    return -1;

                RalteTec.GeoObjects.Info.GeomInfo geomInfo = null;
                // geoInfo must be non-null, because its Handle is read directly; only the native
                // pointer is passed on, and no copy is made here.
                ThemeInfo* native = (ThemeInfo*)geoInfo.Handle.ToPointer();

                geomInfo = geoInfo.GeoInfo;
                //设置指标的类型
                if (geomInfo != null)
                {
                    // The geometry type comes from the GeomInfo's own Type and is set only when
                    // the info carries one; the default info is set in either case.
                    int value51 = (int)geomInfo.Type;
                    Module1.G3DTHEME_SetGeomType(m_native_inner, value51);
                }
                return Module1.G3DTHEME_SetDefaultInfo( m_native_inner, native );
            }

        }

        //
        // 摘要:
        //    设置分类表达式.必须满足属性接口=GetGeoInfo0->GetNum(); 
        //
        // 参数:
        //  strExpression:
        //    分类表达式。
        //    例如:如果按2列分类，第一列参与分类，第二列不参与分类，那么表达式为Expression（（Text表示文本）具体格式请参考应用开发指南）
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int SetExpression(string strExpression)
        {
            unsafe
            {                
                if (m_native_inner == null || strExpression==null)
                        return -1;
                sbyte* value54 = null;
                // A failed conversion returns -1 before any native call; otherwise the buffer is
                // freed after the native call and its result is returned.
                value54 = Module1.ManagedString2UnmanagedStringA(strExpression);
                if (value54 == null)
                    return -1;
                int result = Module1.G3DTHEME_SetExpressionEx( m_native_inner, value54 );
                Module1.SysFreeString(value54);
                return result;
           }
        }

        //
        // 摘要:
        //   得到分类表达式
        //
        // 返回结果:
        //  分类表达式
        public unsafe string GetExpression()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return null;
                sbyte* pStr = Module1.G3DTHEME_GetExpression(m_native_inner);
                return Module1.UnManagedString2ManagedStringA(pStr);

            }
        }

        //
        // 摘要:
        //   加入值
        //
        // 参数:
        //   item:
        //     新加的值
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int AddItem(RalteTec.GeoMap.UniqueThemeInfo item)
        {
            unsafe
            {
                if (m_native_inner == null || item == null)
                    return -1;

                // Only the item's native pointer is passed; the managed UniqueThemeInfo stays with
                // the caller.
                IntPtr valueNative = item.Handle;

                return Module1.G3DTHEME_AddItemEx( m_native_inner, (UniqueThemeInfo*)(void*)valueNative);
            }
        }

        //
        // 摘要:
        //    插入值
        //
        // 参数:
        //  index:
        //    插入的序列号，从0开始
        //
        //  item:
        //    值
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int InsertItem(int index, RalteTec.GeoMap.UniqueThemeInfo item)
        {
            unsafe
            {
                if (m_native_inner == null || item == null)
                    return -1;

                IntPtr valueNative = item.Handle;

                // Same pointer passing as AddItem, with the zero-based position forwarded
                // unchecked to native code.
                return Module1.G3DTHEME_InsertItemEx( m_native_inner , index, (UniqueThemeInfo*)(void*)valueNative);
            }
        }

        //
        // 摘要:
        //   将一个值移到另一个值的前面
        //
        // 参数:
        //  fromIndex:
        //      要移动的元素位置,从0开始
        //
        //  toIndex:
        //      移动到的位置从0开始
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int MoveItemTo(int fromIndex, int toIndex)
        {
            unsafe
            {
                if (m_native_inner == null)
                    return -1;
                // Both indexes are forwarded unchecked. Example: fromIndex 3 with toIndex 0 asks
                // to move the fourth item in front of the first.
                return Module1.G3DTHEME_MoveItemTo( m_native_inner, fromIndex, toIndex );
            }
        }

        //
        // 摘要:
        //   对全体值进行倒序
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int ReverseInfo()
        {
            unsafe
            {                
                if (m_native_inner == null)
                    return -1;

                return Module1.G3DTHEME_ReverseInfo( m_native_inner );

            }
        }

        //
        // 摘要:
        //    删除某一个值
        //
        // 参数:
        //  strItemValue:
        //    要删除的值
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int RemoveItem(string strItemValue)
        {
            unsafe
            {
                if (m_native_inner == null || strItemValue==null)
                    return -1;

                sbyte* value55 = null;
                value55 = Module1.ManagedString2UnmanagedStringA(strItemValue);
                if (value55 == null)
                    return -1;
                // Removes by value string; the overload below removes by zero-based position and
                // needs no string conversion.
                int result = Module1.G3DTHEME_RemoveItemEx( m_native_inner, value55 );
                Module1.SysFreeString(value55);
                return result;
            }
        }
        // 摘要:
        //    删除某一个值
        //
        // 参数:
        //  index:
        //    要删除的值的序号
        //
        // 返回结果:
        //   成功返回非0,失败返回0
        public unsafe int RemoveItem(int index)
        {
            unsafe
            {
                if (m_native_inner == null)
                    return -1;
                // No buffer is involved, so the native result returns directly.
                return Module1.G3DTHEME_RemoveItem( m_native_inner, index );
            }
        }

        //
        // 摘要:
        //   查询某一值，返回它的序号
        //
        // 参数:
        //  strItemValue:
        //    要查询的值
        //
        // 返回结果:
        //   指定值的序号，没有找到指定的值时返回-1，错误时返回-1
        public unsafe int IndexOf(string strItemValue)
        {
            unsafe
            {
                if (m_native_inner == null || strItemValue==null)
                    return -1;

                sbyte* value56 = null;
                value56 = Module1.ManagedString2UnmanagedStringA(strItemValue);
                if (value56 == null)
                    return -1;
                // The buffer is freed before returning; -1 from this method covers not found, a
                // null value, a failed conversion and a missing native theme alike.
                int result = Module1.G3DTHEME_IndexOf( m_native_inner, value56 );
                Module1.SysFreeString(value56);
                return result;
            }
        }
        //
        // 摘要:
        //    清除所有选项
        //
        // 返回结果:
        //    成功返回非0,失败返回0
        public unsafe int Clear()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return -1;
                return Module1.G3DTHEME_Clear( m_native_inner );
            }
        }

        //
        // 摘要:
        //   得到值的个数
        //
        // 返回结果:
        //   值得个数
        public unsafe int GetItemCount()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return 0;
                // Returns 0 when the native theme is missing, so a missing theme and an empty one
                // give the same count.
                return Module1.G3DTHEME_GetItemCount( m_native_inner );
            }
        }

        //
        // 摘要:
        //   设置某一值
        //
        // 参数:
        //  index:
        //    某一值得序号
        //
        //  item:
        //      新设置的某一值
        //
        // 返回结果:
        //   成功返回非0,失败返回-1
        public unsafe int SetItem(int index, RalteTec.GeoMap.UniqueThemeInfo item)
        {
            unsafe
            {
                if (m_native_inner == null || item==null)
                    return -1;

                IntPtr valueNative = item.Handle;
                // Replaces the item at a zero-based position using the item's native pointer, as
                // AddItem does.
                return Module1.G3DTHEME_SetItemEx( m_native_inner, index, (UniqueThemeInfo*)(void*) valueNative);
            }
        }

        //
        // 摘要:
        //    设置全局值使用的指标类型
        //
        // 参数:
        //  source:
        //    某一值使用的指标类型DataItemIntrinsicInfo 或 DataItemStaticInfo
        //
        // 返回结果:
        //   成功返回非0,失败返回-1
        public unsafe int SetAllOtherDataItemInfoSource(Enum source)
        {
            unsafe
            {
                // source is typed as Enum, so any enum value is accepted here.
                if (m_native_inner == null || source==null)
                    return -1;

                global::AllOtherDataItemInfoSource value59;
                // Enum.Equals needs both the same enum type and the same value. Every other input,
                // including values of unrelated enum types, maps to DataItemStaticInfo. Example:
                // DataItemIntrinsicInfo gives the intrinsic value, while DataItemStaticInfo or an
                // unrelated enum gives the static one.
                if (RalteTec.GeoMap.AllOtherDataItemInfoSource.DataItemIntrinsicInfo.Equals(source))
                    value59 = global::AllOtherDataItemInfoSource.DataItemIntrinsicInfo;
                else
                    value59 = global::AllOtherDataItemInfoSource.DataItemStaticInfo;
                return Module1.G3DTHEME_SetAllOtherDataItemInfoSource( m_native_inner, value59 );
            }
        }

        //
        // 摘要:
        //   得到全局值使用的指标类型
        //
        // 返回结果:
        //   全局值使用的指标类型  DataItemIntrinsicInfo 或 DataItemStaticInfo
        //    错误返回：null
        public unsafe Enum GetAllOtherDataItemInfoSource()
        {
            unsafe
            {
                if (m_native_inner == null)
                    return null;

                // The native code is cast to the managed AllOtherDataItemInfoSource and boxed as
                // Enum, so callers compare it with Equals or cast it back.
                return (Enum)(RalteTec.GeoMap.AllOtherDataItemInfoSource)Module1.G3DTHEME_GetAllOtherDataItemInfoSource( m_native_inner );

            }
        }

        #endregion

    }
}
