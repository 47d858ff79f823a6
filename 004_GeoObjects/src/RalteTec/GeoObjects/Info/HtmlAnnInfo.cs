/*
 * Exposes a native ANN_HTML_INFO record as a managed HTML annotation info object, keeping the
 * pointer in an AnnHtmlHandle. Height and Width are read and written directly as floats at byte
 * offsets 0 and 4 of the record. Save and Load move the same first 8 bytes to and from a byte
 * array. Every accessor first checks that a record is attached; if not, it returns zero, false or
 * null, or does nothing. Whether Dispose frees the record depends on the constructor used: the
 * parameterless one owns its record, while the IntPtr one only borrows it.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// INFO文件中的注记分为文本注记和超文本注记。所谓文本注记是指采用矢量字符法来决定文本的字形，其注记信息主要包括线号、文本高度、宽度、颜色、字符间距以及文本内容等。文本注记能够比较灵活地适应各种应用需要，其文本内容最长为255个字节。
    /// 而超文本注记（HTML）则是指采用点阵字符的方式来决定字型，因而用于要求字形比较固定的场合，其最大的特点是允许注记的文本内容超过255个字节。
    /// </summary>
    /// <remarks>
    /// 创建HTML文字注记几何对象，并不是直接new一个HTMLAnnInfo。需先new一个GeoText，然后 geoText.set_Info(new HTMLAnnInfo)。
    /// </remarks>
    /// <example>
    /// 下例介绍如何创建html文字注记几何对象 // 注册超文本注记Void eg_CreateTextGeomByHTMLAnnInfo() {
    /// HTMLAnnInfo htmlAnnInfo = new HTMLAnnInfo(); 
    /// 
    /// //创建文本几何对象
    /// GeoText geoText = new GeoText(); geoText.set_Info(htmlAnnInfo); //可选属性 // 设置宽和高 htmlAnnInfo.Width = 0; htmlAnnInfo.Height = 0; // 设置是否允许压盖htmlAnnInfo.Ovprnt=false; }
    /// </example>
    public class HTMLAnnInfo : AnnInfo, IDisposable
    {
        private readonly AnnHtmlHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe HTMLAnnInfo()
        {
            m_native = new AnnHtmlHandle();
            // Module1.@new allocates exactly sizeof(ANN_HTML_INFO) bytes. op_Assign then takes the
            // block while the handle's free flag is still on, so Dispose will delete it.
            m_native.op_Assign((ANN_HTML_INFO*)Module1.@new((uint)sizeof(ANN_HTML_INFO)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe HTMLAnnInfo(IntPtr handle)
        {
            m_native = new AnnHtmlHandle();
            m_native.op_Assign((ANN_HTML_INFO*)handle.ToPointer());
            // The free flag is turned off after attaching, so neither Dispose nor a later Attach
            // deletes the caller's record.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            if ((ANN_HTML_INFO*)m_native == null)
            {
                return null;
            }
            HTMLAnnInfo info = new HTMLAnnInfo();
            // The clone already has its own allocation from its constructor, and this fills it
            // with a byte-for-byte copy of the whole struct instead of sharing this object's
            // pointer.
            Module1.memcpy((ANN_HTML_INFO*)info.m_native, (ANN_HTML_INFO*)m_native, (uint)sizeof(ANN_HTML_INFO));
            return info;
        }

        /// <summary>
        /// Views the record as bytes so the properties can address fields by offset. It reads the
        /// handle without a null check of its own, which is why callers test m_native first.
        /// </summary>
        private unsafe sbyte* NativeBytes => (sbyte*)AnnHtmlHandle.op_MemberSelection(this.m_native);

        /// <summary>
        /// 获取CAnnHTMLInfo的指针
        /// </summary>
        /// <remarks> IntPtr.</remarks>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr native;
                // Returns the address itself without giving up ownership. An owned record stays
                // valid only until this object is disposed; a borrowed one stays valid until its
                // real owner frees it.
                var intPtr = new IntPtr((void*)(ANN_HTML_INFO*)this.m_native);
                native = intPtr;
                return native;
            }
        }

        /// <summary>
        /// 获取超文本注记对象类型，为 AnnType.HTML。
        /// </summary>
        public virtual AnnType AnnType => AnnType.HTML;

        /// <summary>
        /// 获取或设置高度
        /// </summary>
        public unsafe float Height
        {
            get
            {
                float single;
                if ((ANN_HTML_INFO*)this.m_native == null)
                {
                    single = 0f;
                    return single;
                }
                else
                {
                    // Height occupies the first 4 bytes of the record as a float.
                    single = *(float*)this.NativeBytes;
                    return single;
                }
            }
            set
            {
                if ((ANN_HTML_INFO*)this.m_native != null)
                {
                    *(float*)this.NativeBytes = value;
                    return;
                }
            }
        }

        /// <summary>
        /// 获取或设置宽度
        /// </summary>
        public unsafe float Width
        {
            get
            {
                float single;
                // Width is the float at byte offset 4. With no record the getter returns 0 and the
                // setter silently drops the value.
                single = ((ANN_HTML_INFO*)this.m_native != null ? *(float*)(4 + this.NativeBytes) : 0f);
                return single;
            }
            set
            {
                if ((ANN_HTML_INFO*)this.m_native != null)
                {
                    *(float*)(4 + this.NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取对象类型，默认值为 GeomType.Ann。
        /// </summary>
        public virtual GeomType Type => GeomType.Ann;

        /// <summary>
        /// 获取或设置创建文本几何对象的图层号，为预留字段，默认值为0。
        /// </summary>
        public virtual int LibID
        {
            get
            {
                var num = 0;
                return num;
            }
            set
            {
            }
        }

        /// <summary>
        /// 文字注记不压盖设置
        /// </summary>
        public virtual unsafe bool Ovprnt
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((ANN_HTML_INFO*)this.m_native == null)
                {
                    flag = false;
                }
                else
                {
                    var num = 0;
                    bool flag1 = num <= 0;
                    flag = flag1;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
            }
        }

        /// <summary>
        /// 转换为字节数组，主要用于文件，数据库存储
        /// </summary>
        /// <returns>字节数组</returns>
        /// <exception cref="Exception">异常</exception>
        public virtual unsafe byte[] Save()
        {
            byte[] numArray;
            if ((ANN_HTML_INFO*)this.m_native == null)
            {
                numArray = null;
            }
            else
            {
                byte[] numArray1 = null;
                try
                {
                    // Only the first 8 bytes, Height and Width, are serialised, so a successful
                    // result always has length 8.
                    var num = 8;
                    var numPointer1 = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
                    if (numPointer1 != null)
                    {
                        // The record is staged through a temporary unmanaged buffer and then
                        // copied into the managed array by Marshal.Copy. The buffer is freed once
                        // the copy is done.
                        Module1.memcpy(numPointer1, (ANN_HTML_INFO*)this.m_native, (uint)num);
                        numArray1 = new byte[num];
                        var intPtr = new IntPtr(numPointer1);
                        Marshal.Copy(intPtr, numArray1, 0, num);
                        Module1.FreeUnmanagedBuffer(numPointer1);
                    }
                    else
                    {
                        numArray = null;
                        return numArray;
                    }
                }
                catch (Exception)
                {
                }
                // Any exception thrown above is swallowed, and the method returns whatever
                // numArray1 holds at that point. That is null if the array had not yet been
                // created.
                numArray = numArray1;
            }
            return numArray;
        }

        /// <summary>
        /// 从字节数组存储的数据中获取
        /// </summary>
        /// <param name="bData">字节数组</param>
        /// <returns>获取文本几何对象信息</returns>
        /// <exception cref="Exception">异常</exception>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Load(byte[] bData)
        {
            bool flag;
            if ((ANN_HTML_INFO*)this.m_native != null && bData != null)
            {
                try
                {
                    var length = bData.Length;
                    // Arrays shorter than 8 bytes are rejected with false. Longer ones are
                    // accepted, but only their first 8 bytes reach the record; a 20-byte array
                    // loads just Height and Width.
                    if (length >= 8)
                    {
                        var numPointer1 = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);
                        if (numPointer1 != null)
                        {
                            var intPtr = (IntPtr)numPointer1;
                            // The whole array is copied into the temporary buffer, even though
                            // only 8 bytes then go into the record.
                            Marshal.Copy(bData, 0, intPtr, length);
                            Module1.memcpy((ANN_HTML_INFO*)this.m_native, numPointer1, 8u);
                            Module1.FreeUnmanagedBuffer(numPointer1);
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            return flag;
                        }
                    }
                    else
                    {
                        flag = false;
                        return flag;
                    }
                }
                catch
                {
                    // Exceptions become a false result instead of propagating to the caller.
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // Only the disposing path releases anything; Dispose(false) does nothing here.
            if (b)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    // Disposing the handle runs in finally, so it happens even if ReleaseResources
                    // throws. For a borrowed record the handle's free flag is off and nothing is
                    // deleted.
                    this.m_native.Dispose();
                }
            }
        }

        public void ReleaseResources()
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
