/*
 * Wraps a 52-byte native field head and exposes its name, type, sizes, offsets and flags, mostly
 * by reading and writing fixed byte offsets. The parameterless constructor allocates a head that
 * this object owns, while the IntPtr constructor borrows one. FieldHandle uses that distinction to
 * decide whether Dispose frees the head. Copying, comparison, size calculation, serialization and
 * the attached extended field go through Module1 calls, with Save and Load passing data through
 * temporary unmanaged buffers.
 */
using System;
using System.Runtime.InteropServices;
using eA_CFIELD_HEADPtr = FieldHandle;
using RalteTec.GeoObjects.Att;



namespace RalteTec.GeoObjects.Att
{



	//// 字段的属性信息
	public partial class Field: IDisposable
	{


        private readonly eA_CFIELD_HEADPtr m_native;

		/// <summary>
		/// Creates a new zeroed native field head that this object owns and frees on dispose.
		/// </summary>
		public unsafe Field()
		{
			m_native = new eA_CFIELD_HEADPtr();
			// sizeof(CFIELD_HEAD) is 52 from the struct's declared Size, which covers every offset
			// the properties below touch, the last being the byte at 44.
			m_native.Assign((CFIELD_HEAD*)Module1.@new((uint)sizeof(CFIELD_HEAD)));
		}

		/// <summary>
		/// Wraps an existing native field head (e.g. an entry of a field table) without taking
		/// ownership: the caller keeps it alive and frees it.
		/// </summary>
		public unsafe Field(IntPtr handle)
		{
			m_native = new eA_CFIELD_HEADPtr();
			m_native.Assign((CFIELD_HEAD*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}


		public IntPtr Handle 
        { 
            get 
            {
                // Returns IntPtr.Zero when no head is held; the pointer is not handed over, so
                // this object's Dispose still governs it.
                unsafe { return new IntPtr((CFIELD_HEAD*)m_native); } 
            } 
        }

		//// 字段名称
		public string FieldName
		{  	
			get	
			{ 
				unsafe 
				{
					if ((CFIELD_HEAD*)m_native == null)
						return null;
					// The name is a terminated ANSI string at offset 4, inside a 20-byte slot that
					// ends at offset 23.
					String str = new String ((sbyte*)((long)(CFIELD_HEAD*)m_native + 4));
					if (str == null)
						return null;
					else
						return str;
				}
			}
            set
			{ 
				unsafe 
				{
					// A null or empty value is ignored, so the name cannot be cleared through this
					// setter.
					if ((CFIELD_HEAD*)m_native == null || String.IsNullOrEmpty(value))
						return;
					sbyte* _value = Module1.ManagedString2UnmanagedStringA(value);
					// At most 20 bytes are copied into the name slot, and its last byte stays the
					// terminator, so longer names are cut to 19 characters.
					Module1.strncpy((sbyte*)((long)(CFIELD_HEAD*)m_native + 4), _value, 20);
					((sbyte*)((long)(CFIELD_HEAD*)m_native + 4))[19] = 0;
					/*
					 * 此处需要释放堆上资源
					 */
					if (_value != null)
					{
						Module1.FreeUnmanagedBuffer(_value);
					}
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
					if ((CFIELD_HEAD*)m_native == null) 
						return RalteTec.GeoObjects.Att.FieldType.FldUnknown;

					// The type code is a signed byte at offset 24, shifted up by one before the
					// switch. So -1 maps to FldUnknown, 0 to FldString and 21 to FldIPAddress, and
					// any other code gives FldUnknown.
					int iType = (sbyte)(*((sbyte*)((long)(CFIELD_HEAD*)m_native + 24)));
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

			set
			{	
				unsafe
				{	
					// The setter stores the enum's numeric value cast to one byte, with no shift
					// applied.
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((sbyte*)((long)(CFIELD_HEAD*)m_native + 24)) = (sbyte)(value);
					}
				} 	
			}
		}


		//// 内存长度
		public int FieldLength
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
						return (int)(*((short*)((long)(CFIELD_HEAD*)m_native + 32)));
					return 0;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((short*)((long)(CFIELD_HEAD*)m_native + 32)) = (short)(value);
					}
				} 	
			}
		}


		//// 内存偏移
		public int FieldOffset
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
						return (int)(*((int*)((long)(CFIELD_HEAD*)m_native + 28)));
					return 0;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((int*)((long)(CFIELD_HEAD*)m_native + 28)) = (value);
					}
				} 	
			}
		}


		//// 掩码长度
		public int MskLength
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
						return (int)(*((short*)((long)(CFIELD_HEAD*)m_native + 34)));
					return 0;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((short*)((long)(CFIELD_HEAD*)m_native + 34)) = (short)(value);
					}
				} 	
			}
		}


		//// 点串长度
		public int PointLength
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
						return (int)(*((sbyte*)((long)(CFIELD_HEAD*)m_native + 36)));
					return 0;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((sbyte*)((long)(CFIELD_HEAD*)m_native + 36)) = (sbyte)(value);
					}
				} 	
			}
		}


		//// 可编辑
		public int Editable
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
						return (int)(*((short*)((long)(CFIELD_HEAD*)m_native + 38)));
					return 0;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((short*)((long)(CFIELD_HEAD*)m_native + 38)) = (short)(value);
					}
				} 	
			}
		}


		//// 编码值
		public int PtcPosition
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
						return (int)(*((short*)((long)(CFIELD_HEAD*)m_native + 42)));
					// Unlike the other numeric properties, a missing head reads as -1 here; the
					// value itself is a 2-byte value at offset 42.
					return -1;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						*((short*)((long)(CFIELD_HEAD*)m_native + 42)) = (short)(value);
					}
				} 	
			}
		}


		//// 有无编码
		public bool PtFlag
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{
						// Offset 40 holds one signed byte that reads as true only when positive,
						// so a stored negative byte reads as false; the setter writes only 1 or 0.
						int iRet = (sbyte)(*((sbyte*)((long)(CFIELD_HEAD*)m_native + 40)));
						if (iRet > 0)
							return true;
						return false;
					}	
					return false;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						if (true == value)
						{
							*(sbyte*)((long)(CFIELD_HEAD*)m_native + 40) = 1;
						}
						else
						{
							*((sbyte*)((long)(CFIELD_HEAD*)m_native + 40)) = 0;
						}
					}
				} 	
			}
		}


		//// 属性是否继承属性值
		public bool IsInherited
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{
						// Same one-byte flag rule as PtFlag, at offset 44.
						int iRet = (sbyte)(*((sbyte*)((long)(CFIELD_HEAD*)m_native + 44)));
						if (iRet > 0)
							return true;
						return false;
					}	
					return false;
				}
			}
			set
			{	
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{	
						if (true == value)
						{
							*(sbyte*)((long)(CFIELD_HEAD*)m_native + 44) = 1;
						}
						else
						{
							*((sbyte*)((long)(CFIELD_HEAD*)m_native + 44)) = 0;
						}
					}
				} 	
			}
		}


		//// 获取可扩展字段的指针
		public ExtField GetExtField()
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native == null)
					return null;

				// The returned ExtField borrows the head that the native field holds, so disposing
				// that wrapper does not delete the field's extended field.
				CExtFIELD_HEAD* extFldHeadP = Module1.GetFieldExtField((CFIELD_HEAD*)m_native);
				if (extFldHeadP != null)
				{
					return new ExtField(new IntPtr((void*)extFldHeadP)); 
				}
				return null;
			}
		}


		/// <summary>
		/// Empty hook run by Dispose before the native head is released.
		/// </summary>
		public void ReleaseManagedState()
		{
		}


		//// 设置可扩展字段的指针
		public void SetExtField(ExtField newVal)
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native != null && newVal != null)
				{
					// A null newVal is ignored; otherwise the ExtField's raw head pointer is
					// passed to the native field.
					Module1.SetFieldExtField((CFIELD_HEAD*)m_native, (CExtFIELD_HEAD*)((RalteTec.GeoObjects.Att.ExtField)newVal).Handle.ToPointer());
				}
			}
		}


		//// 检测是否存在可扩展字段的指针
		public bool HasExtField
		{  	
			get
			{ 
				unsafe
				{	
					if ((CFIELD_HEAD*)m_native != null)
					{
						int iRet = Module1.FieldHasExtField((CFIELD_HEAD*)m_native);
						if (iRet > 0)
							return true;
						return false;
					}
					return false;
				}
			}
		}


		//// 删除可扩展字段的指针
		public bool DeleteExtField()
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native != null)
				{
					// Only a positive native result returns true; a missing head returns false
					// without a call.
					int iRet = Module1.DeleteFieldExtField((CFIELD_HEAD*)m_native);
					if (iRet > 0)
						return true;
					return false;
				}
				return false;
			}
		}


		//// 计算字段占用空间的大小
		public int CalculateSize()
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native != null)
				{
					int nSize = Module1.CalculateFieldSize((CFIELD_HEAD*)m_native);			
					return nSize;
				}
				return 0;
			}
		}


		//// 复制
		public Field Clone()
		{	
			unsafe
			{	
				Field res = null ;
				if ((CFIELD_HEAD*)m_native == null)
					return null;

				res = new Field();	
				// The copy starts as a freshly allocated head owned by the new Field, and
				// Module1.CopyField then fills it from this one.
				Module1.CopyField((CFIELD_HEAD*)res.m_native, (CFIELD_HEAD*)m_native);
					
				return res;
			}
		}


		//// 相等比较
		public bool Equals(Field fld)
		{	
			unsafe
			{	
				if (fld == null || (CFIELD_HEAD*)m_native == null)
					return false;

				// Compared natively, and any nonzero result counts as equal. A null argument or a
				// missing head on this side returns false without calling Module1.
				int iRet = Module1.FieldEquals((CFIELD_HEAD*)m_native, (CFIELD_HEAD*)fld.m_native);
				if (iRet != 0)
					return true;
				else
					return false;
			}
		}


		//// 获取字段属性结构缓冲区
		public byte[] Save()
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native == null) 
					return null;
				// One reported size sets the lengths of both the unmanaged buffer and the returned
				// array, e.g. a size of 80 gives an 80-byte array.
				int nLen = Module1.CalculateFieldSize((CFIELD_HEAD*)m_native);
				sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nLen);
				if (buf == null)
					return null;
				Module1.SaveField((CFIELD_HEAD*)m_native, buf, (uint)nLen, 0);
				byte[] ByteBuf = new byte[nLen];
				Marshal.Copy((IntPtr)buf, ByteBuf, 0, nLen);
				// The unmanaged buffer is freed right after its bytes are copied into the managed
				// array.
				Module1.FreeUnmanagedBuffer(buf);
				return ByteBuf;
			}
		}


		//// 由缓冲区加载字段属性
		public bool Load(byte[] b)
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native == null || b == null)
					return false;
				int iLen = b.Length;
				// The bytes are copied into a temporary unmanaged buffer of the same length, which
				// is freed before the native result is checked; an empty array passes a length of
				// 0.
				sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)iLen);
				if (buf == null)
					return false;
				System.IntPtr bytePtr = (IntPtr)buf;
				Marshal.Copy(b,0, bytePtr,iLen);
				int iRet = Module1.LoadField((CFIELD_HEAD*)m_native, buf, (uint)iLen, 0);
				Module1.FreeUnmanagedBuffer(buf);
				if (iRet >0)
					return true;
				return false;
			}
		}


		//// 复制字段属性
		public bool Set(Field fld)
		{	
			unsafe
			{	
				if ((CFIELD_HEAD*)m_native != null)
				{
					if (fld == null)
					{
						// A null argument is still passed on to Module1.SetField, and false is
						// returned whatever that call does.
						Module1.SetField((CFIELD_HEAD*)m_native, null);
						return false;
					}

					int iRet = Module1.SetField((CFIELD_HEAD*)m_native, (CFIELD_HEAD*)fld.m_native);
					if (iRet != 0)
						return true;
					else
						return false;
				}
				else
				{
					return false;
				}
			}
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
					// Runs in finally so the head is released even if the hook throws; a borrowed
					// head is kept because its free flag is false.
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
