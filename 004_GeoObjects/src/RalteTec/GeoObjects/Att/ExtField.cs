/*
 * Wraps a native extended field head and exposes its alias, null flag, domain code, shape, type,
 * value limits and shape entries as managed members. The head is held through ExtFieldHandle. The
 * type-and-count constructor creates one with Module1.NewExtField and owns it, while the IntPtr
 * constructor borrows one, so disposing that wrapper leaves the native data alone. The alias, null
 * flag, shape and domain code are read and written at fixed byte offsets inside the head, and the
 * rest go through Module1 calls. Each member checks for a missing head first and then returns a
 * neutral value or does nothing.
 */
using System;
using eX_CExtFIELD_HEADPtr = ExtFieldHandle;
using RalteTec.GeoObjects.Att;


// 可扩展字段的值和属性等信息
namespace RalteTec.GeoObjects.Att
{
    ////     可扩展字段的值和属性等信息
    public partial class ExtField: IDisposable
    {
        /// <summary>
        /// Holds the native head; its free flag, set only by the constructors, decides whether
        /// Dispose deletes the head.
        /// </summary>
        private readonly eX_CExtFIELD_HEADPtr m_native;

        /// <summary>
        /// Creates a new native extended field of the given type with shapeInfoNum shape entries,
        /// owned by this object and freed on dispose.
        /// </summary>
        public unsafe ExtField(RalteTec.GeoObjects.Att.FieldType fieldType, int shapeInfoNum)
        {
            m_native = new eX_CExtFIELD_HEADPtr();
            // Both arguments are narrowed to short before the native call, so a shape count above
            // 32767 wraps, e.g. 40000 becomes -25536.
            m_native.Assign(Module1.NewExtField((short)fieldType, (short)shapeInfoNum));
        }

        /// <summary>
        /// Wraps an existing native extended field (e.g. the one a field holds) without taking
        /// ownership: the caller keeps it alive and frees it.
        /// </summary>
        public unsafe ExtField(IntPtr handle)
        {
            m_native = new eX_CExtFIELD_HEADPtr();
            m_native.Assign((CExtFIELD_HEAD*)handle.ToPointer());
            // Assign runs while the flag is still true, but the new handle holds nothing yet, so
            // nothing is deleted before the flag is cleared.
            m_native.SetFreeFlag(false);
        }

        //// 输出组件内部资源空间

        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // Gives the raw head pointer, or IntPtr.Zero when none is held, without
                    // passing ownership; Clone and Field.SetExtField use it to reach the native
                    // head.
                    return new IntPtr((CExtFIELD_HEAD*)m_native);
                }
            }
        }
        //// 别名
        public String Alias
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native == null)
                        return null;

                    String str = null;
                    // The alias is a terminated ANSI string read from offset 4; the setter copies
                    // at most 128 bytes there, so the slot spans offsets 4 to 131.
                    str = new String((sbyte*)((long)(CExtFIELD_HEAD*)m_native + 4)); ;
                    return str;
                }
            }
            set
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // The managed string is converted into a separate unmanaged ANSI buffer,
                        // copied into the head, then freed, so the head keeps only its own copy.
                        sbyte* _value = Module1.ManagedString2UnmanagedStringA(value);
                        Module1.strncpy((sbyte*)((long)(CExtFIELD_HEAD*)m_native + 4), _value, 128);
                        if (_value != null)
                        {
                            Module1.FreeUnmanagedBuffer(_value);
                        }
                    }
                }
            }
        }


        //// 是否为空
        public bool IsNull
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // Offset 132 holds one byte: zero means the field has a value, and any
                        // other byte reads as null. A missing head also reads as null.
                        if ((sbyte)(*((sbyte*)((long)(CExtFIELD_HEAD*)m_native + 132))) == 0)
                            return false;
                        else
                            return true;
                    }
                    return true;
                }
            }
            set
            {
                unsafe
                {
                    // Only 1 or 0 is ever stored, and nothing is written when no head is held.
                    if (true == value)
                    {
                        if ((CExtFIELD_HEAD*)m_native != null)
                        {
                            *((sbyte*)((long)(CExtFIELD_HEAD*)m_native + 132)) = 1;
                        }
                    }
                    else
                    {
                        if ((CExtFIELD_HEAD*)m_native != null)
                        {
                            *((sbyte*)((long)(CExtFIELD_HEAD*)m_native + 132)) = 0;
                        }
                    }
                }
            }
        }
            
            

        //// 字典编码
        public int DmnID
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                        return (int)(*((int*)((long)(CExtFIELD_HEAD*)m_native + 136)));
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        *((int*)((long)(CExtFIELD_HEAD*)m_native + 136)) = value;
                    }
                }
            }
        }

        //// 字段外观
        public RalteTec.GeoObjects.Att.FieldShape Shape
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // The shape is a 2-byte code at offset 134. Codes 0 to 3 map to the four
                        // shapes, and any other code falls back to FldShpEdit, the same value
                        // returned when no head is held.
                        switch ((short)(*((short*)((long)(CExtFIELD_HEAD*)m_native + 134))))
                        {
                            ////FldShpEdit

                            case (short)(0):
                                return RalteTec.GeoObjects.Att.FieldShape.FldShpEdit;
                            ////FldShpCombo

                            case (short)(1):
                                return RalteTec.GeoObjects.Att.FieldShape.FldShpCombo;
                            ////FldShpCheck

                            case (short)(2):
                                return RalteTec.GeoObjects.Att.FieldShape.FldShpCheck;
                            ////FldShpButton

                            case (short)(3):
                                return RalteTec.GeoObjects.Att.FieldShape.FldShpButton;

                        }
                    }
                    return RalteTec.GeoObjects.Att.FieldShape.FldShpEdit;
                }
            }
            set
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // Only the four listed shapes are written; any other enum value leaves the
                        // stored code unchanged.
                        switch (value)
                        {
                            case FieldShape.FldShpEdit:
                                *((short*)((long)(CExtFIELD_HEAD*)m_native + 134)) = (short)(0);
                                break;
                            case FieldShape.FldShpCombo:
                                *((short*)((long)(CExtFIELD_HEAD*)m_native + 134)) = (short)(1);
                                break;
                            case FieldShape.FldShpCheck:
                                *((short*)((long)(CExtFIELD_HEAD*)m_native + 134)) = (short)(2);
                                break;
                            case FieldShape.FldShpButton:
                                *((short*)((long)(CExtFIELD_HEAD*)m_native + 134)) = (short)(3);
                                break;
                        }
                    }
                }
            }
        }


        //// 属性信息的数量
        public short ShapeInfoNum
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // Read through Module1 rather than at a fixed offset; 0 when no head is
                        // held.
                        short sh = Module1.GetExtFieldShapeInfoNum((CExtFIELD_HEAD*)m_native);
                        return sh;
                    }
                    return 0;
                }
            }
        }


        //// 字段类型
        public RalteTec.GeoObjects.Att.FieldType FieldType
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native == null)
                        return RalteTec.GeoObjects.Att.FieldType.FldUnknown;

                    // The native type code is shifted up by one before the switch, so native -1
                    // gives FldUnknown, 0 gives FldString and 21 gives FldIPAddress; codes outside
                    // -1 to 21 also give FldUnknown.
                    int iType = Module1.GetExtFieldType((CExtFIELD_HEAD*)m_native);
                    iType = iType + 1;

                    switch (iType)
                    {
                        case 0:
                            return RalteTec.GeoObjects.Att.FieldType.FldUnknown;
                        case 1:
                            return RalteTec.GeoObjects.Att.FieldType.FldString;
                        case 2:
                            return RalteTec.GeoObjects.Att.FieldType.FldByte;
                        case 3:
                            return RalteTec.GeoObjects.Att.FieldType.FldBool;
                        case 4:
                            return RalteTec.GeoObjects.Att.FieldType.FldShort;
                        case 5:
                            return RalteTec.GeoObjects.Att.FieldType.FldLong;
                        case 6:
                            return RalteTec.GeoObjects.Att.FieldType.FldInt64;
                        case 7:
                            return RalteTec.GeoObjects.Att.FieldType.FldFloat;
                        case 8:
                            return RalteTec.GeoObjects.Att.FieldType.FldDouble;
                        case 9:
                            return RalteTec.GeoObjects.Att.FieldType.FldNumberic;
                        case 10:
                            return RalteTec.GeoObjects.Att.FieldType.FldDate;
                        case 11:
                            return RalteTec.GeoObjects.Att.FieldType.FldTime;
                        case 12:
                            return RalteTec.GeoObjects.Att.FieldType.FldTimeStamp;
                        case 13:
                            return RalteTec.GeoObjects.Att.FieldType.FldBinary;
                        case 14:
                            return RalteTec.GeoObjects.Att.FieldType.FldBlob;
                        case 15:
                            return RalteTec.GeoObjects.Att.FieldType.FldText;
                        case 16:
                            return RalteTec.GeoObjects.Att.FieldType.FldPicture;
                        case 17:
                            return RalteTec.GeoObjects.Att.FieldType.FldMap;
                        case 18:
                            return RalteTec.GeoObjects.Att.FieldType.FldSound;
                        case 19:
                            return RalteTec.GeoObjects.Att.FieldType.FldVideo;
                        case 20:
                            return RalteTec.GeoObjects.Att.FieldType.FldTable;
                        case 21:
                            return RalteTec.GeoObjects.Att.FieldType.FldExt;
                        case 22:
                            return RalteTec.GeoObjects.Att.FieldType.FldIPAddress;
                    }
                    return RalteTec.GeoObjects.Att.FieldType.FldUnknown;
                }
            }
        }


        //// 缺省值
        public Object DefVal
        {
            set
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        Object defVal = value;
                        // The value is converted using the raw native type code, not the FieldType
                        // enum, and UnmanagedString frees the converted buffer once the set call
                        // returns. There is no getter; HasDefVal only reports whether a default
                        // exists.
                        using (UnmanagedString defValPtr = new UnmanagedString(Module1.ObjectToNativeVal(Module1.GetExtFieldType((CExtFIELD_HEAD*)m_native), value)))
                        {
                            Module1.SetExtFieldDefVal((CExtFIELD_HEAD*)m_native, defValPtr);
                        }
                    }
                }
            }
        }


        //// 最大值
        public Object MaxVal
        {
            set
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        Object maxVal = value;
                        // Converted the same way as DefVal; the native buffer lives only for the
                        // duration of Module1.SetExtFieldMaxVal.
                        using (UnmanagedString maxValPtr = new UnmanagedString(Module1.ObjectToNativeVal(Module1.GetExtFieldType((CExtFIELD_HEAD*)m_native), value)))
                        {
                            Module1.SetExtFieldMaxVal((CExtFIELD_HEAD*)m_native, maxValPtr);
                        }
                    }
                }
            }
        }


        //// 最小值
        public Object MinVal
        {
            set
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        Object minVal = value;
                        // Same conversion and buffer lifetime as DefVal and MaxVal.
                        using (UnmanagedString minValPtr = new UnmanagedString(Module1.ObjectToNativeVal(Module1.GetExtFieldType((CExtFIELD_HEAD*)m_native), value)))
                        {
                            Module1.SetExtFieldMinVal((CExtFIELD_HEAD*)m_native, minValPtr);
                        }
                    }
                }
            }
        }


        //// 检测是否存在缺省值

        public bool HasDefVal
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // Only a positive native result counts as present; zero or a negative
                        // result gives false.
                        if ((CExtFIELD_HEAD*)m_native != null && Module1.ExtFieldHasDefVal((CExtFIELD_HEAD*)m_native) > 0)
                            return true;
                        else
                            return false;
                    }
                    return false;
                }
            }
        }


        //// 检测是否存在最大值

        public bool HasMaxVal
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        // Same rule as HasDefVal: only a positive result from the native check is
                        // true.
                        if ((CExtFIELD_HEAD*)m_native != null && Module1.ExtFieldHasMaxVal((CExtFIELD_HEAD*)m_native) > 0)
                            return true;
                        else
                            return false;
                    }
                    return false;
                }
            }
        }


        //// 检测是否存在最小值

        public bool HasMinVal
        {
            get
            {
                unsafe
                {
                    if ((CExtFIELD_HEAD*)m_native != null)
                    {
                        if ((CExtFIELD_HEAD*)m_native != null && Module1.ExtFieldHasMinVal((CExtFIELD_HEAD*)m_native) > 0)
                            return true;
                        else
                            return false;
                    }
                    return false;
                }
            }
        }


        //// 设置外观信息

        public bool SetShapeInfo(short seqNo, String ttlStr, Object newVal)
        {
            unsafe
            {
                // A missing head, title or value returns false before any unmanaged buffer is
                // allocated.
                if ((CExtFIELD_HEAD*)m_native == null)
                    return false;
                if (ttlStr == null)
                    return false;
                if (newVal == null)
                    return false;

                short iType = 0;
                short iRet = 0;
                sbyte* _ttlStr = Module1.ManagedString2UnmanagedStringA(ttlStr);
                // Both buffers belong to UnmanagedString objects, so the title and the converted
                // value are freed when the using blocks end, on every return path.
                using (UnmanagedString ttlStrCkP = new UnmanagedString(_ttlStr))
                using (UnmanagedString newValP = new UnmanagedString(null))
                {
                    iType = Module1.GetExtFieldType((CExtFIELD_HEAD*)m_native);
                    // The value is converted with the head's native type code. If the conversion
                    // yields null, the native call is skipped and iRet stays 0, so the method
                    // returns false.
                    newValP.Set(Module1.ObjectToNativeVal(iType, newVal));
                    if ((sbyte*)newValP != null)
                    {
                        iRet = Module1.SetExtFieldShapeInfo((CExtFIELD_HEAD*)m_native, seqNo, ttlStrCkP, newValP);
                    }
                    // Only a positive native result counts as success; seqNo is passed through
                    // without any range check here.
                    var x = iRet > 0 ? true : false;

                    return x;
                }
            }
        }


        //// 复制
        public ExtField Clone()
        {
            unsafe
            {
                ExtField res = null;
                if ((CExtFIELD_HEAD*)m_native == null)
                    return null;
                // The copy is first created with the same type and shape entry count, so the new
                // object owns its own head; Module1.CopyExtField then fills it from this head.
                res = new ExtField(FieldType, (int)ShapeInfoNum);
                CExtFIELD_HEAD* m_native2 = (CExtFIELD_HEAD*)res.Handle.ToPointer();
                Module1.CopyExtField(m_native2, (CExtFIELD_HEAD*)m_native);
                return res;
            }
        }


        /// <summary>
        /// Empty hook that Dispose runs before the native handle is released.
        /// </summary>
        public void ReleaseManagedState()
        {
        }


        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    // Released in finally, so the head goes even if ReleaseManagedState throws; a
                    // borrowed head is left alone because its free flag is false.
                    m_native.Dispose();
                }
            }
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
