/*
 * Holds a native CUpdateBuf for batch attribute updates. The buffer is either created here with
 * NewCUpdateBuf and deleted on release (m_bfree true), or wrapped from an existing handle and left
 * to its owner. m_ptStru caches the attribute structure: the IntPtr constructor reads it from the
 * buffer, Open replaces it with the Fields handle passed in, and the Fields property wraps it.
 * Handle is what DataBase.BatUpdateAtt passes to native code, and the accessors return false,
 * null, 0 or -1 when m_native is null.
 */
using RalteTec.GeoObjects.Att;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// 属性批量更新缓冲
    /// </summary>
    public class UpdateBuff : IDisposable
    {
        /// <summary>
        /// cls属性批量更新缓冲
        /// </summary>
        private unsafe CUpdateBuf* m_native;
        /// <summary>
        /// 要素属性的字段符合要求的属性结构体
        /// </summary>
        private unsafe CATT_STRU* m_ptStru;
        //用于标记是否由此类释放缓冲
        private bool m_bfree;

        /// <summary>
        /// Handle 为更新缓冲的地址
        /// </summary>
        /// <param name="handle"></param>
        public unsafe UpdateBuff(IntPtr handle)
        {
            this.m_native = (CUpdateBuf*)(void*)handle;
            // A null handle leaves m_ptStru null, so Fields then returns null.
            if (this.m_native != null)
            {
                this.m_ptStru = Module1.UpdateBuf_GetAttStru(this.m_native);
            }
            // Wrapped buffers are never deleted by this class, whatever happens later.
            this.m_bfree = false;
        }

        public unsafe UpdateBuff()
        {
            this.m_native = Module1.NewCUpdateBuf();
            this.m_bfree = true;
            // m_ptStru stays null until Open supplies fields.
            this.m_ptStru = null;
        }

        /// <summary>
        /// 真正意义上的析构函数
        /// </summary>
        private unsafe void ReleaseNative()
        {
            // All three fields are cleared after release, so a repeated Dispose finds m_bfree
            // false and does not delete the same buffer twice.
            if (this.m_bfree == true)
            {
                Module1.DelCUpdateBuf(this.m_native);
            }
            this.m_native = null;
            this.m_ptStru = null;
            this.m_bfree = false;
        }

        /// <summary>
        /// 隐式析构函数
        /// </summary>
        private void DisposeNative()
        {
            this.ReleaseNative();
        }
        /// <summary>
        /// 句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get { return (IntPtr)this.m_native; }

        }

        /// <summary>
        /// cls 属性批量更新缓冲，注：fldinds 为 0 时，表示所有字段
        /// </summary>
        /// <param name="flds">与 cls/fds 属性结构相同的属性结构</param>
        /// <param name="fldinds">更新字段的索引</param>
        /// <returns></returns>
        public unsafe bool Open(Fields flds, short[] fldinds)
        {
            bool result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                short* ptr = null;
                int num = 0;
                // m_ptStru is replaced before anything else, so it holds the flds structure even
                // if allocation or UpdateBuf_Open later fails; a null flds sends a null structure.
                this.m_ptStru = ((flds == null) ? null : ((CATT_STRU*)(void*)flds.Handle));
                if (fldinds != null)
                {
                    num = fldinds.Length;
                    uint num2 = (uint)num;
                    uint num3;
                    // Each short takes 2 bytes, so 5 indices request 10 bytes from Module1.dxu; a
                    // count above 2147483647 would be clamped to uint.MaxValue.
                    if (num2 <= 2147483647u)
                    {
                        num3 = num2 * 2u;
                    }
                    else
                    {
                        num3 = uint.MaxValue;
                    }
                    ptr = (short*)Module1.dxu(num3);
                    if (ptr == null)
                    {
                        // An allocation that yields null returns false without calling
                        // UpdateBuf_Open; an empty array asks for 0 bytes and also ends here if
                        // that yields null.
                        return false;
                    }
                    IntPtr destination = (IntPtr)((void*)ptr);
                    Marshal.Copy(fldinds, 0, destination, num);
                }
                // A null fldinds sends a null index pointer with count 0; otherwise the count is
                // the array length narrowed to short.
                int num4 = Module1.UpdateBuf_Open(this.m_native, this.m_ptStru, ptr, (short)num);
                if (ptr != null)
                {
                    // The index copy goes to Module1.dyb right after UpdateBuf_Open, whatever that
                    // call returned.
                    Module1.dyb((void*)ptr);
                }
                result = (num4 > 0);
            }
            return result;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <returns></returns>
        public unsafe bool Close()
        {
            return this.m_native != null && Module1.UpdateBuf_Close(this.m_native) > 0;
        }

        /// <summary>
        /// 获取要素ID,供服务器批量更新时使用
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public unsafe STOID GetOID(int index)
        {
            STOID sToID = null;
            STOID result;
            if (this.m_native == null)
            {
                result = null;
            }
            else
            {
                // index is forwarded unchecked, and a null record from the native call gives null.
                tagST_OID* ptr = Module1.UpdateBuf_GetOID(this.m_native, index);
                if (ptr != null)
                {
                    sToID = new STOID();
                    if (sToID != null)
                    {
                        // The record is read at fixed offsets: StateID at 0, RowID at 4, the
                        // 64-bit OID at 8, and IsSure from the signed byte at 16, where only a
                        // positive value counts as true.
                        sToID.IsSure = (*((sbyte*)ptr + 16) > 0);
                        sToID.OID = *(long*)((byte*)ptr + 8);
                        sToID.RowID = *(int*)((byte*)ptr + 4);
                        sToID.StateID = *(int*)ptr;
                        result = sToID;
                        return result;
                    }
                }
                result = null;
            }
            return result;
        }

        /// <summary>
        /// 缓冲区属性值指针
        /// </summary>
        /// <returns></returns>
        public unsafe string GetValBuf()
        {
            string result;
            if (this.m_native == null)
            {
                result = null;
            }
            else
            {
                sbyte* ptr = Module1.UpdateBuf_GetValBufPtr(this.m_native);
                // A null value pointer gives null; otherwise UnManagedString2ManagedStringA builds
                // the managed string from it.
                result = ((ptr == null) ? null : Module1.UnManagedString2ManagedStringA(ptr));
            }
            return result;
        }

        /// <summary>
        /// 要素的字段
        /// </summary>
        public unsafe Fields Fields
        {
            get
            {
                Fields result;
                Fields fields = null;
                if (this.m_native == null)
                {
                    result = null;
                }
                else
                {
                    if (this.m_ptStru != null)
                    {
                        // Each read builds a new Fields wrapper around the same m_ptStru.
                        fields = new Fields((IntPtr)((void*)this.m_ptStru));
                        result = fields;
                    }
                    else
                    {
                        result = null;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 缓冲中要素总数
        /// </summary>
        public unsafe int Count
        {
            get
            {
                int result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    result = Module1.UpdateBuf_GetNum(this.m_native);
                }
                return result;
            }
        }

        /// <summary>
        /// 属性的字段数
        /// </summary>
        public unsafe int FldCount
        {
            get
            {
                int result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    result = Module1.UpdateBuf_GetFldNum(this.m_native);
                }
                return result;
            }
        }

        /// <summary>
        /// 字段索引数组
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public unsafe short GetFldIdx(int index)
        {
            short result;
            if (this.m_native == null)
            {
                // -1 stands for a missing buffer; otherwise the index is passed on unchecked to
                // UpdateBuf_GetFldIdx.
                result = -1;
            }
            else
            {
                result = Module1.UpdateBuf_GetFldIdx(this.m_native, index);
            }
            return result;
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <returns></returns>
        public unsafe bool Reset()
        {
            return this.m_native != null && Module1.UpdateBuf_Reset(this.m_native) > 0;
        }
        protected virtual void Dispose(bool disposing)
        {
            // Both branches end in ReleaseNative, so whether the buffer is deleted depends only on
            // m_bfree.
            if (disposing)
            {
                this.DisposeNative();
                return;
            }
            this.ReleaseNative();
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
