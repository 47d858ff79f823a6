/*
 * Exposes native text-import parameter blocks, field records and table descriptions to managed
 * code by reading and writing raw memory at fixed byte offsets from a held pointer.
 * Txt27xParamStruct wraps one parameter block, ConvertFieldInfo wraps one 136-byte field record,
 * and TableInfo wraps a table description. TableInfo walks its field array in 136-byte steps to
 * hand out ConvertFieldInfo views of single records. The two internal handle classes hold the
 * pointer for ConvertFieldInfo and TableInfo and use a free flag to decide whether disposing
 * deletes it. Objects made by parameterless constructors own their memory; those made from an
 * IntPtr only view memory that another owner frees. Properties that touch a field check the
 * pointer for null first: getters then fall back to 0, false, null or AdoIUnknown, and setters do
 * nothing.
 */
using System;
using System.Collections.Generic;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// Managed copy of the separator settings in a parameter block. Txt27xParamStruct.sepStru fills
    /// a new instance on each read and copies every member back on each write. Editing an instance
    /// therefore changes nothing native until it is assigned back through sepStru.
    /// </summary>
    public class SeparatorStru
    {
        /// <summary>
        /// Each flag, and Success, is stored natively as a 4-byte int: true is written as 1 and
        /// false as 0, and any nonzero int reads back as true.
        /// </summary>
        public bool tab;						//分隔符 TAb
        public bool space;					    //分隔符   空格
        public bool comma;						//分隔符   逗号
        public bool semi;						    //分隔符   分号
        public bool other;						    //其他    特殊字符
        public sbyte Character;	//分隔符为其他符号时的分隔符 BCP_TXT_OTHER
        public bool Success;						//成功与否标记
    };
    
    
    
    
    
    
    /// <summary>
    /// Views one native parameter block through m_native. m_AutoFree records whether this object
    /// allocated the block, and so whether CloseProc deletes it.
    /// </summary>
    public class Txt27xParamStruct : IDisposable
    {
        unsafe MPDC_TXT_PARAM* m_native;
        private bool m_AutoFree;

        /// <summary>
        /// Creates a new zeroed parameter block that this wrapper owns and frees in CloseProc.
        /// </summary>
        public unsafe Txt27xParamStruct()
        {
            m_AutoFree = true;
            // Allocates sizeof(MPDC_TXT_PARAM) bytes. Every accessor below addresses this block by
            // hard-coded byte offsets, so those offsets must stay in step with that structure's
            // layout.
            m_native = (MPDC_TXT_PARAM*)Module1.@new((uint)sizeof(MPDC_TXT_PARAM));
        }

        /// <summary>
        /// Views a block at handle that the caller keeps owning. With m_AutoFree false, CloseProc
        /// deletes nothing, so the block must outlive this object and be freed by its owner.
        /// </summary>
        public unsafe Txt27xParamStruct(IntPtr handle)
        {
            m_AutoFree = false;
            m_native = (MPDC_TXT_PARAM*)handle.ToPointer();
        }
        unsafe private void CloseProc()
        {
            if (m_AutoFree)
            {
                if (m_native != null)
                {
                    // The 4-byte handle at offset 856 is the one projTrans and destProjTrans
                    // query, and it is deleted first. It lives inside the block, so it has to be
                    // read before the block itself is deleted on the next line.
                    Module1.__DeleteProjTransCls(*(int*)(((byte*)m_native) + 856));
                    Module1.operator_delete_scalar(m_native);
                }
            }
        }
        public unsafe IntPtr Handle
        {
            get
            {
                // Returns the raw pointer for native calls without a null check. For an owned
                // block the address stays usable only until CloseProc deletes it.
                return new IntPtr((void*)m_native);
            }
        }

        /// <remarks>
        ///  起始导入行号(txt格式输入文件中的数据起始行，从0开始记数)
        /// </remarks>
        /// 
        public unsafe int startLine
        {
            get
            {
                // Offset 0 holds the first line to import. Without a block the getter reports 0
                // and the setter does nothing, so a value set on a null block reads back as 0.
                if (m_native != null)
                    return *(int*)m_native;
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)m_native = value;
            }
        }

        /// <remarks>
        ///  X位置
        /// </remarks>
        /// 
        public unsafe int OriginX
        {
            get
            {
                // OriginX, OriginY, dimNum and readType are consecutive 4-byte ints at offsets 4,
                // 8, 12 and 16, each read and written the same way as startLine.
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 4);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 4) = value;
            }
        }


        /// <remarks>
        ///  Y位置
        /// </remarks>
        /// 
        public unsafe int OriginY
        {
            get
            {
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 8);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 8) = value;
            }
        }



        /// <remarks>
        ///  维数
        /// </remarks>
        /// 
        public unsafe int dimNum
        {
            get
            {
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 12);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 12) = value;
            }
        }


        /// <remarks>
        ///  点的导入方式(读method...表明数据记录中的代数点还是地理点)
        ///  0：代数点
        ///  1：地理点
        /// </remarks>
        /// 
        public unsafe int readType
        {
            get
            {
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 16);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 16) = value;
            }
        }


        /// <remarks>
        ///  点参数
        /// </remarks>
        /// 
        public unsafe RalteTec.GeoObjects.Info.PntInfo pntInfo
        {
            get
            {

                RalteTec.GeoObjects.Info.PntInfo ret = null;
                ret = null;
                // Builds a new PntInfo on every read, over the address 20 bytes into the block;
                // this code makes no copy of the point parameters. There is no setter.
                if (m_native != null)
                {
                    IntPtr t = new IntPtr((void*)(((byte*)m_native) + 20));
                    ret = new RalteTec.GeoObjects.Info.PntInfo(t);
                }
                return ret;
            }
        }

        /// <remarks>
        ///  线参数
        /// </remarks>
        /// 
        public unsafe RalteTec.GeoObjects.Info.LinInfo linInfo
        {
            get
            {
                RalteTec.GeoObjects.Info.LinInfo ret = null;
                ret = null;
                // As with pntInfo, a fresh LinInfo is built on each read, over the address at
                // offset 72, and there is no setter.
                if (m_native != null)
                {
                    IntPtr t = new IntPtr((void*)(((byte*)m_native) + 72));
                    ret = new RalteTec.GeoObjects.Info.LinInfo(t);
                }
                return ret;
            }
        }

        /// <remarks>
        ///  待转数据的目标类型
        ///  -1：代表属性表，不知道其属性表名，邻近原则确定；
        /// </remarks>
        /// 
        public unsafe int destClsType
        {
            get
            {
                // Plain 4-byte int at offset 116, stored without range checks, so -1 and any other
                // value pass through unchanged.
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 116);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 116) = value;
            }
        }


        /// <remarks>
        ///  待写2x7文件名，全路径
        /// </remarks>
        /// 
        public unsafe string str7xName
        {
            get
            {
                string ret = null;
                ret = null;
                // Reads the NUL-terminated ANSI text stored inline at offset 120 in the block
                // itself, not through a separate string object.
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA(((sbyte*)m_native) + 120);
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    // lstrcpynA copies at most 254 characters plus a terminating NUL, so a longer
                    // name is cut short: a 300-character path keeps its first 254. When the
                    // conversion gives no buffer, the stored name is left unchanged.
                    if (str != null)
                        Module1.lstrcpynA(((sbyte*)m_native) + 120, str, 255);
                    if (str != null)
                    {
                        // The temporary ANSI copy is deleted right after the copy, because the
                        // block now holds its own inline bytes.
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }


        /// <remarks>
        ///  数据来源路径
        ///  如果是来自于DCF要写入的数据来源路径为nt200，因为不需要定义所以这里省略
        ///  如果是来自于DCF要写入的数据来源路径为Configure，需要在这里定义数据来源路径为合法的cti文件
        ///  如果是来自2x7要写入的数据来源路径就定义为2x7的全路径名
        ///  如果从bcp类型3导出时这个时间定义为:SFLIB30CS/.geosource/blayerconfig.cti
        /// </remarks>
        /// 
        public unsafe string strSrcPath
        {
            get
            {
                string ret = null;
                ret = null;
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA(((sbyte*)m_native) + 375);
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    // This buffer starts at 375, which is 120 + 255, directly after the str7xName
                    // buffer. A limit of 260 keeps at most 259 characters plus the NUL, and the
                    // buffer ends at 635, just before strDestPath at 636.
                    if (str != null)
                        Module1.lstrcpynA(((sbyte*)m_native) + 375, str, 260);
                    if (str != null)
                    {
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }




        /// <remarks>
        /// 目标数据路径
        /// </remarks>
        /// 
        public unsafe string strDestPath
        {
            get
            {
                string ret = null;
                // Unlike the two inline paths, this one lives in a native da string object at
                // offset 636: da_c_str yields its text, and da_assign_cstr in the setter replaces
                // it. No copy limit is applied here.
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA((Module1.da_c_str((da*)(((byte*)m_native) + 636))));
                else
                    ret = null;
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.da_assign_cstr((da*)(((byte*)m_native) + 636), str);
                    if (str != null)
                    {
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }



        /// <remarks>
        ///  分隔符字符串
        /// </remarks>
        /// 
        public unsafe string separator
        {
            get
            {
                string ret = null;
                // Uses the same da pattern at offset 664. This free-form separator text is stored
                // apart from the flags read by sepStru, and nothing here keeps the two in
                // agreement.
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA((Module1.da_c_str((da*)(((byte*)m_native) + 664))));
                else
                    ret = null;
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.da_assign_cstr((da*)(((byte*)m_native) + 664), str);
                    if (str != null)
                    {
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }




        /// <remarks>
        ///  LibBcpToolsF文本导入中用来决定跳过的行数(从0开始)
        /// </remarks>
        /// 
        public unsafe int skipLess
        {
            get
            {
                // skipLess is a plain int at offset 692, separate from startLine at offset 0; each
                // is read and written on its own.
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 692);
                else
                    return 0;

            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 692) = value;
            }
        }



        /// <remarks>
        ///  分隔符结构
        /// </remarks>
        /// 
        public unsafe SeparatorStru sepStru
        {
            get
            {
                SeparatorStru ret = null;
                if (m_native != null)
                {
                    // Copies seven fields at offsets 696 to 720 into a new SeparatorStru. The
                    // flags and Success are 4-byte ints turned into bools by comparing with zero,
                    // while Character is one signed byte at 716. Example: an int of 2 at offset
                    // 704 reads as comma = true and is written back as 1.
                    ret = new RalteTec.GeoDataBase.Convert.SeparatorStru();
                    ret.tab = *(int*)(((byte*)m_native) + 696)!=0;
                    ret.space = *(int*)(((byte*)m_native) + 700)!=0;
                    ret.comma = *(int*)(((byte*)m_native) + 704)!=0;
                    ret.semi = *(int*)(((byte*)m_native) + 708)!=0;
                    ret.other = *(int*)(((byte*)m_native) + 712)!=0;
                    ret.Character = *(sbyte*)(((byte*)m_native) + 716);
                    ret.Success = *(int*)(((byte*)m_native) + 720)!=0;
                }
                else
                    ret = null;
                return ret;
            }
            set
            {
                // Writes all seven fields every time. To change one flag, read sepStru, change
                // that member and assign the object back. A null value throws
                // NullReferenceException here whenever a block exists.
                if (m_native != null)
                {

                    *(int*)(((byte*)m_native) + 696) = value.tab?1:0;
                    *(int*)(((byte*)m_native) + 700) = value.space?1:0;
                    *(int*)(((byte*)m_native) + 704) = value.comma?1:0;
                    *(int*)(((byte*)m_native) + 708) = value.semi?1:0;
                    *(int*)(((byte*)m_native) + 712) = value.other?1:0;

                    *(sbyte*)(((byte*)m_native) + 716) = value.Character;

                    *(int*)(((byte*)m_native) + 720) = value.Success?1:0;
                }
            }
        }



        /// <remarks>
        ///  字段列表
        /// </remarks>
        /// 
        public unsafe System.Collections.Generic.List<string> fieldNameArr
        {
            set
            {
                if (m_native != null)
                {
                    // Calls InitArrayString on the string array at offset 724, then appends each
                    // name in list order, converting and freeing one temporary ANSI copy per name.
                    // An empty list stops after InitArrayString, a null list throws on
                    // value.Count, and there is no getter.
                    Module1.InitArrayString(((CStringArray*)(((byte*)m_native) + 724)));
                    for (int i = 0; i < value.Count; i++)
                    {
                        sbyte* str = Module1.ManagedString2UnmanagedStringA(value[i]);
                        Module1.AddArrayString(((CStringArray*)(((byte*)m_native) + 724)), str);
                        if (str != null)
                        {
                            Module1.operator_delete_scalar(str);
                            str = null;
                        }
                    }
                }
            }
        }




        /// <remarks>
        /// 字段类型列表
        /// </remarks>
        /// 
        public unsafe System.Collections.Generic.List<int> fieldTypeArr
        {
            get
            {

                
                System.Collections.Generic.List<int> typeArr = null;
                if (m_native != null)
                {
                    typeArr = new System.Collections.Generic.List<int>();
                    // Copies the native int array at offset 744 into a new list on every read,
                    // asking intArray_size on each pass. The list is a snapshot, so changing it
                    // does not touch the block, and there is no setter.
                    for (int i = 0; i < Module1.intArray_size((NativeIntArray*)(((byte*)m_native) + 744));i++ )
                    {
                        typeArr.Add(Module1.intArray_get((NativeIntArray*)(((byte*)m_native) + 744), i));
                    }
                    return typeArr;
                }
                else
                    return null;
            }
        }


        /// <remarks>
        ///  实际属性个数
        /// </remarks>
        /// 
        public unsafe int attNameNum
        {
            get {
                // Plain int at offset 756; nothing here ties it to the number of names given to
                // fieldNameArr.
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 756);
                else
                    return 0;
            }
            set {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 756) = value;
            }
        }

        
        /// <remarks>
        /// 自然坐标原点 X坐标表达式
        /// </remarks>
        /// 
        public unsafe string editStartX
        {
            get
            {
                string ret = null;
                // editStartX and editStartY are da strings at offsets 760 and 788, read and
                // replaced exactly like strDestPath.
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA((Module1.da_c_str((da*)(((byte*)m_native) + 760))));
                else
                    ret = null;
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.da_assign_cstr((da*)(((byte*)m_native) + 760), str);
                    if (str != null)
                    {
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }



        /// <remarks>
        ///   自然坐标原点 Y坐标表达式
        /// </remarks>
        /// 
        public unsafe string editStartY
        {
            get
            {
                string ret = null;
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA((Module1.da_c_str((da*)(((byte*)m_native) + 788))));
                else
                    ret = null;
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.da_assign_cstr((da*)(((byte*)m_native) + 788), str);
                    if (str != null)
                    {
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }




        /// <remarks>
        ///  存放BT2x7导入时线上两点是否相邻的属性表中的第一个属性
        /// </remarks>
        /// 
        public unsafe int lineAttPosNum
        {
            get
            {

                // Plain int at offset 816, read and written without any range check.
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 816);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 816) = value;
            }
        }

        /// <remarks>
        ///  点、线和多边形的EQ-BT2x7的属性分隔符
        /// </remarks>
        /// 
        public unsafe string lineSeparator
        {
            get
            {
                string ret = null;
                // Uses a da string at offset 820, distinct from the separator string at 664 and
                // from the flags at 696.
                if (m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA((Module1.da_c_str((da*)(((byte*)m_native) + 820))));
                else
                    ret = null;
                return ret;
            }
            set
            {
                if (m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.da_assign_cstr((da*)(((byte*)m_native) + 820), str);
                    if (str != null)
                    {
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }


        /// <remarks>
        ///   BT2x7导入时,生成区划线(0:不生成;1:生成)
        /// </remarks>
        /// 
        public unsafe int genLineStatus
        {
            get
            {
                // genLineStatus and projStatus are plain ints at offsets 848 and 852. The
                // properties store whatever they are given; nothing here limits them to the 0 and
                // 1 the remarks list.
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 848);
                else
                    return 0;
            }
            set {

                if (m_native != null)
                    *(int*)(((byte*)m_native) + 848) = value;
            }
        }



        /// <remarks>
        ///  是否进行投影转换	(0:不转换;1:转换)
        /// </remarks>
        /// 
        public unsafe int projStatus
        {
            get
            {
                if (m_native != null)
                    return *(int*)(((byte*)m_native) + 852);
                else
                    return 0;
            }
            set
            {
                if (m_native != null)
                    *(int*)(((byte*)m_native) + 852) = value;
            }
        }


        /// <remarks>
        ///  导入前投影转换对象
        /// </remarks>
        /// 
        public unsafe RalteTec.GeoObjects.SpatialRef.SRefData projTrans
        {
            get
            {
                RalteTec.GeoObjects.SpatialRef.SRefData ret = null;
                if (m_native != null)
                {
                    ret = new RalteTec.GeoObjects.SpatialRef.SRefData();
                    // Passes the 4-byte projection handle at offset 856 to _GetSourcePara, which
                    // fills a fresh SRefData. This class has no setter for that handle, and
                    // CloseProc deletes it. A result above 0 returns the filled object, while 0 or
                    // below returns null.
                    if (Module1._GetSourcePara(*(int*)(((byte*)m_native) + 856), ret == null ? (MAP_SRSstruct*)null : (MAP_SRSstruct*)ret.Handle.ToPointer()) > 0)
                        return ret;
                    else
                        return null;

                }
                else
                    return null;
            }
        }


        /// <remarks>
        /// 导入后投影转换对象
        /// </remarks>
        /// 
        public unsafe RalteTec.GeoObjects.SpatialRef.SRefData destProjTrans
        {
            get
            {
                RalteTec.GeoObjects.SpatialRef.SRefData ret = null;
                if (m_native != null)
                {
                    ret = new RalteTec.GeoObjects.SpatialRef.SRefData();
                    // Uses the same handle at offset 856, filled through _GetDestinationPara for
                    // the after-import reference. The same above-zero rule decides between the
                    // object and null.
                    if (Module1._GetDestinationPara(*(int*)(((byte*)m_native) + 856), ret == null ? (MAP_SRSstruct*)null : (MAP_SRSstruct*)ret.Handle.ToPointer()) > 0)
                        return ret;
                    else
                        return null;
                }
                else
                    return null;
            }
        }


        /******************** system functions ********************************/
        protected virtual void Dispose(bool bDisposing)
        {
            // Both branches run CloseProc, so an explicit Dispose and a call with false release
            // the same way. Whether anything is freed still depends on m_AutoFree.
            if (bDisposing)
                CloseProc();
            else
                CloseProc();
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}


/// <summary>
/// Holds one FieldInfo pointer together with an ownership flag. _bFree starts true, and CloseProc
/// deletes the pointer only while the flag is set and the pointer is non-null, then clears it so a
/// repeat does nothing.
/// </summary>
unsafe internal class NativeFieldInfoHandle : IDisposable
{

    unsafe FieldInfo*  _ptr;
    bool _bFree;

    unsafe public NativeFieldInfoHandle()
    {
        _ptr = (FieldInfo*)null;
        _bFree = true;
    }

    unsafe private void CloseProc()
    {
        if (_bFree && _ptr != null)
        {
            Module1.operator_delete_scalar(_ptr);
            _ptr = (FieldInfo*)null;
        }
    }

    /// <summary>
    /// Despite its name, this is an ordinary method, not an operator: it attaches t and returns
    /// this so the call can be chained.
    /// </summary>
    public NativeFieldInfoHandle op_Assign(FieldInfo* t)
    {
        Attach(t);
        return this;
    }
    /// <summary>
    /// Both this and the implicit conversion return the raw pointer without a check, so callers
    /// compare the result with null before dereferencing it.
    /// </summary>
    public static unsafe FieldInfo* op_MemberSelection(NativeFieldInfoHandle an)
    {
        FieldInfo* ret = an._ptr;
        return ret;
    }
    public static unsafe implicit operator FieldInfo*(NativeFieldInfoHandle an)
    {
        FieldInfo* ret = an._ptr;
        return ret;
    }

    /// <summary>
    /// After Detach the handle holds null, so CloseProc and a later Dispose leave the returned
    /// record alone. The caller becomes responsible for deleting it.
    /// </summary>
    public unsafe FieldInfo *Detach()
    {
        FieldInfo* ptr = _ptr;
        _ptr = (FieldInfo*)null;
        return ptr;
    }
    public unsafe void Attach(FieldInfo *t)
    {
        // Passing null calls Detach, which drops the current pointer without deleting it, whatever
        // _bFree says. Attaching the pointer already held changes nothing.
        if (!(t == null))
        {
            if (_ptr != t)
            {
                // The previous pointer is deleted here only when _bFree is set, so attaching a
                // new pointer frees the old one only when this handle owns it.
                if (_bFree) Module1.operator_delete_scalar(_ptr);
                _ptr = t;
            }
        }
        else
            Detach();
    }

    /// <summary>
    /// The flag applies to the pointer held now and to any attached later. ConvertFieldInfo(IntPtr)
    /// clears it after attaching, so disposing that view leaves the borrowed record alone.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            CloseProc();
        }
        else
        {
            CloseProc();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

}

namespace RalteTec.GeoDataBase.Convert
{
    public partial class ConvertFieldInfo : IDisposable
    {
        /// <summary>
        /// readonly fixes which handle object this instance uses, but the pointer inside the handle
        /// can still be attached or detached.
        /// </summary>
        readonly NativeFieldInfoHandle m_native;

        /// <summary>
        /// Creates a new zeroed 136-byte field record that this object owns.
        /// </summary>
        public unsafe ConvertFieldInfo()
        {
            m_native = new NativeFieldInfoHandle();
            // Hands a raw 136-byte allocation to the handle, which owns it because _bFree is still
            // true. The same 136 is the stride TableInfo.GetConvertFieldInfo uses to step through
            // a table's records.
            m_native.op_Assign((FieldInfo*)Module1.@new(136u));
        }

        /// <summary>
        /// Wraps the field record at handle in place, without owning it: the record stays its
        /// owner's to free, and writes go straight into it.
        /// </summary>
        public unsafe ConvertFieldInfo(IntPtr handle)
        {
            m_native = new NativeFieldInfoHandle();
            m_native.op_Assign((FieldInfo*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }

        public unsafe IntPtr Handle
        {
            get
            {
                // Goes through the implicit conversion, so an empty handle yields IntPtr.Zero
                // rather than throwing.
                return new IntPtr((void*)(FieldInfo *)m_native);
            }
        }
        /// <remarks>
        /// 源字段名	
        /// </remarks>
        public unsafe string fldNameSrc
        {
            get
            {
                string ret = null;
                ret = null;
                // Reads the NUL-terminated ANSI text stored inline from byte 0 of the record.
                if ((FieldInfo*)m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA(((sbyte*)NativeFieldInfoHandle.op_MemberSelection(m_native) + 0));
                return ret;
            }
            set {

                if ((FieldInfo*)m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    if (str != null)
                    {
                        // A limit of 21 writes at most 20 characters and a NUL into the 21 bytes
                        // before fldName, so a 25-character name keeps its first 20. When the
                        // conversion gives no buffer, the old name stays in place.
                        Module1.lstrcpynA(((sbyte*)NativeFieldInfoHandle.op_MemberSelection(m_native) + 0), str, 21);
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
            
        }

        /// <remarks>
        /// 新字段名		
        /// </remarks>
        public unsafe string fldName
        {
            get
            {
                string ret = null;
                ret = null;
                if ((FieldInfo*)m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA(((sbyte*)NativeFieldInfoHandle.op_MemberSelection(m_native) + 21));
                return ret;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    if (str != null)
                    {
                        // Applies the same 21-byte rule at offset 21, so this buffer ends at byte
                        // 41; the ADO type follows at 44.
                        Module1.lstrcpynA(((sbyte*)NativeFieldInfoHandle.op_MemberSelection(m_native) + 21), str, 21);
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }
            }
        }


        /// <remarks>
        /// Ado字段类型
        /// </remarks>
        public unsafe ADODataType adoFldType
        {
            get
            {
                // Stores the enum as a 4-byte int at offset 44 and casts it back without a range
                // check, so an int outside ADODataType's named values comes back as an unnamed
                // enum value. With no record, the getter reports AdoIUnknown.
                if ((FieldInfo*)m_native != null)
                    return (ADODataType)(*(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 44));
                else
                    return ADODataType.AdoIUnknown;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                    *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 44) = (int)value;
            }
        }


        /// <remarks>
        /// 字段类型
        /// </remarks>
        public unsafe RalteTec.GeoObjects.Att.FieldType fldType
        {
            set
            {
                // Narrows the value to one signed byte at offset 48, so only its low 8 bits are
                // kept. There is no getter to read it back.
                if ((FieldInfo*)m_native != null)
                    *(sbyte*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 48) = (sbyte)value;
            }
        }



        /// <remarks>
        /// 字段类型名		
        /// </remarks>
        public unsafe string fldTypeName
        {
            get
            {
                string ret = null;
                ret = null;
                if ((FieldInfo*)m_native != null)
                    ret = Module1.UnManagedString2ManagedStringA(((sbyte*)NativeFieldInfoHandle.op_MemberSelection(m_native) + 49));
                return ret;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                {
                    sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                    if (str != null)
                    {
                        // The inline buffer at offset 49 has a limit of 64, so it holds up to 63
                        // characters and ends at byte 112, before byteLength at 116.
                        Module1.lstrcpynA(((sbyte*)NativeFieldInfoHandle.op_MemberSelection(m_native) + 49), str, 64);
                        Module1.operator_delete_scalar(str);
                        str = null;
                    }
                }

            }
        }

        /// <remarks>
        /// 字段的字节大小
        /// </remarks>
        public unsafe int byteLength
        {
            get
            {
                // byteLength, mskLength and pointLength are consecutive 4-byte ints at offsets
                // 116, 120 and 124, stored without range checks.
                if ((FieldInfo*)m_native != null)
                    return *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 116);
                else
                    return 0;
            }
            set
            {

                if ((FieldInfo*)m_native != null)
                    *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 116) = value;
            }
        }



        /// <remarks>
        /// 字段显示长度		
        /// </remarks>
        public unsafe int mskLength
        {
            get
            {
                if ((FieldInfo*)m_native != null)
                    return *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 120);
                else
                    return 0;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                    *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 120) = value;
            }
        }



        /// <remarks>
        /// 有效数字小数点位数  && double, float有效
        /// </remarks>
        public unsafe int pointLength
        {
            get
            {
                if ((FieldInfo*)m_native != null)
                    return *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 124);
                else
                    return 0;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                    *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 124) = value;
            }
        }


        /// <remarks>
        /// 是否源表
        /// </remarks>
        public unsafe bool bImport
        {
            get
            {
                // bImport and bIsNull are 4-byte ints at offsets 128 and 132: the setter writes 1
                // or 0, and the getter treats any nonzero value as true. The last of them ends at
                // byte 136, the record's full size.
                if ((FieldInfo*)m_native != null)
                    return (*(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 128))!=0;
                else
                    return false;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                    *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 128) = value?1:0;
            }
        }

        /// <remarks>
        /// 是否空值
        /// </remarks>
        public unsafe bool bIsNull
        {
            get
            {
                if ((FieldInfo*)m_native != null)
                    return (*(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 132))!=0;
                else
                    return false;
            }
            set
            {
                if ((FieldInfo*)m_native != null)
                    *(int*)(((byte*)NativeFieldInfoHandle.op_MemberSelection(m_native)) + 132) = value?1:0;
            }
        }


        /******************** system functions ********************************/
        public void ReleaseManagedState()
        {
            
        }


        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                // The finally block disposes the handle even if ReleaseManagedState throws. With
                // false, nothing is released. For a view built from a handle, the cleared free
                // flag keeps the borrowed record from being deleted.
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);

        }
    }
}

/// <summary>
/// Uses the same ownership scheme as NativeFieldInfoHandle, but an owned table is released through
/// __Delete_TableInfo rather than a plain delete.
/// </summary>
unsafe internal class NativeTableInfoHandle : IDisposable
{

    unsafe MPDCTableInfo*  _ptr;
    bool _bFree;

    unsafe public NativeTableInfoHandle()
    {
        _ptr = (MPDCTableInfo*)null;
        _bFree = true;
    }

    unsafe private void CloseProc()
    {
        if (_bFree && _ptr != null)
        {
            MPDCTableInfo* struPtr = _ptr;
            if (struPtr != null)
                Module1.__Delete_TableInfo(struPtr);
            _ptr = (MPDCTableInfo*)null;
        }
    }

    public NativeTableInfoHandle op_Assign(MPDCTableInfo* t)
    {
        Attach(t);
        return this;
    }
    public static unsafe MPDCTableInfo* op_MemberSelection(NativeTableInfoHandle an)
    {
        MPDCTableInfo* ret = an._ptr;
        return ret;
    }
    public static unsafe implicit operator MPDCTableInfo*(NativeTableInfoHandle an)
    {
        MPDCTableInfo* ret = an._ptr;
        return ret;
    }

    public unsafe MPDCTableInfo* Detach()
    {
        MPDCTableInfo* ptr = _ptr;
        _ptr = (MPDCTableInfo*)null;
        return ptr;
    }
    public unsafe void Attach(MPDCTableInfo  *t)
    {
        if (!(t == null))
        {
            if (_ptr != t)
            {
                // As with the field handle, the table that was replaced is deleted only when
                // _bFree is set.
                MPDCTableInfo* struPtr = _ptr;
                if (struPtr != null)
                    if (_bFree) Module1.__Delete_TableInfo(struPtr);
                _ptr = t;
            }
        }
        else
            Detach();
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            CloseProc();
        }
        else
        {
            CloseProc();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

}

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// Has only the parameterless constructor, so its handle always owns the table. The field
    /// records it hands out are non-owning views into that table.
    /// </summary>
    public class TableInfo  : IDisposable
    {
        readonly NativeTableInfoHandle m_native;

        /// <summary>
        /// Creates a new zeroed table description that this object owns: no fields and no table
        /// names.
        /// </summary>
        public unsafe TableInfo()
        {
            m_native = new NativeTableInfoHandle();
            m_native.op_Assign((MPDCTableInfo*)Module1.@new((uint)sizeof(MPDCTableInfo)));
        }

        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((void*)(MPDCTableInfo*)m_native);
            }
        }

        /// <remarks>
        /// 分解符类型
        /// </remarks>
        public unsafe SeparatorType sepNo
        {
            get
            {
                if ((MPDCTableInfo*)m_native == null)
                    return (SeparatorType)0;
                // Offset 0 holds the separator kind as a 4-byte int, cast straight to
                // SeparatorType without checking that it names a defined value.
                SeparatorType ret = (SeparatorType)(*(int*)(NativeTableInfoHandle.op_MemberSelection(m_native)));
                return ret;
            }
            set
            {
                if ((MPDCTableInfo*)m_native != null)
                    *(int*)(NativeTableInfoHandle.op_MemberSelection(m_native)) = (int)value;
            }

        }

        /// <remarks>
        /// 属性字段的数目		
        /// </remarks>
        public unsafe int fldNum
        {
            get {
                // fldNum at offset 4 is the bound GetConvertFieldInfo checks indexes against. It
                // has to match the number of 136-byte records at the address stored at offset 12,
                // or reads go past the records that exist.
                if ((MPDCTableInfo*)m_native != null)
                    return *(int*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 4);
                else
                    return 0;
            }
            set {
                if ((MPDCTableInfo*)m_native != null)
                    *(int*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 4) = value;
            }
        }


        /// <remarks>
        /// 属性结构的数据结构指针	
        /// </remarks>
        public unsafe RalteTec.GeoObjects.Att.Fields ptStru
        {
            get
            {
                RalteTec.GeoObjects.Att.Fields ret = null;
                ret = null;
                if ((MPDCTableInfo*)m_native != null)
                {
                    // Offset 8 holds an address stored as a 4-byte int. It is widened into an
                    // IntPtr and wrapped in a new Fields object on each read.
                    IntPtr t = new IntPtr((void*)(*(int*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 8)));
                    ret = new RalteTec.GeoObjects.Att.Fields(t);
                }
                return ret;
            }

        }

        public unsafe ConvertFieldInfo GetConvertFieldInfo(int index)
        {
            RalteTec.GeoDataBase.Convert.ConvertFieldInfo ret = null;
            ret = null;
            // Returns null unless 0 <= index < fldNum. Example: with fldNum 3, indexes 0 to 2
            // succeed and 3 or -1 give null.
            if ((MPDCTableInfo*)m_native != null)
                if (index < *(int*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 4) && index >= 0)
                {
                    // Adds index * 136 to the array address held at offset 12; for an array at
                    // address A, index 2 gives A + 272. The ConvertFieldInfo(IntPtr) result does
                    // not own the record, so disposing it leaves the table intact.
                    IntPtr t = new IntPtr((void*)((*(int*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 12)) + index * 136));
                    ret = new RalteTec.GeoDataBase.Convert.ConvertFieldInfo(t);
                }
            return ret;





        }

        /// <remarks>
        /// 表名列表
        /// </remarks>
        public unsafe System.Collections.Generic.List<string> strTabNameArr
        {
            set
            {
                if ((MPDCTableInfo*)m_native != null)
                {
                    // Follows the same pattern as fieldNameArr, but on the string array at offset
                    // 16: it calls InitArrayString, then appends each name in order. It is
                    // setter-only, and a null list throws.
                    Module1.InitArrayString(((CStringArray*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 16)));
                    for (int i = 0; i < value.Count; i++)
                    {
                        sbyte* str = Module1.ManagedString2UnmanagedStringA(value[i]);
                        Module1.AddArrayString(((CStringArray*)(((byte*)NativeTableInfoHandle.op_MemberSelection(m_native)) + 16)), str);
                        if (str != null)
                        {
                            Module1.operator_delete_scalar(str);
                            str = null;
                        }
                    }
                }
            }
        }

        /******************** system functions ********************************/
        public void ReleaseManagedState()
        {
            
        }


        /// <summary>
        /// When b is true, the finally block still disposes the handle if ReleaseManagedState
        /// throws. Because the handle always owns the table, this deletes it through
        /// __Delete_TableInfo.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);

        }
    }
    
}
