/*
 * Gives managed code access to a native field table: it counts fields, looks them up by name or
 * index, replaces, appends, inserts, deletes, clones and compares them. Every operation goes
 * through m_native, which holds the CATT_STRU pointer. Reads of the count and of single entries
 * use raw pointer arithmetic on that struct, while changes are made by Module1 calls. Name lookups
 * convert the name to an unmanaged ANSI string, resolve it to an index with _GetFldNo, and release
 * the string in a finally block. The constructor used decides ownership: the parameterless one
 * allocates a table that is freed on dispose, and the handle one clears the free flag.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Att
{
	public partial class Fields : IDisposable
	{
		/// <summary>
		/// Wraps a native attribute table. In that table the field count is a short at byte offset
		/// 8, and the field array pointer is a native-width pointer at offset 16, with each entry
		/// 52 bytes long.
		/// </summary>
		private readonly NativeAttTable m_native;

		/// <summary>
		/// Creates a new empty native field table that this object owns and frees on dispose.
		/// </summary>
		public unsafe Fields()
		{
			m_native = new NativeAttTable();
			// The block is sizeof(CATT_STRU) bytes. The free flag keeps the true value set by the
			// NativeAttTable constructor, so disposing this object deletes the table.
			m_native.op_Assign((CATT_STRU*)Module1.@new((uint)sizeof(CATT_STRU)));
		}

		/// <summary>
		/// Wraps an existing native field table without taking ownership: the caller keeps it alive
		/// and frees it.
		/// </summary>
		public unsafe Fields(IntPtr handle)
		{
			m_native = new NativeAttTable();
			m_native.op_Assign((CATT_STRU*)handle.ToPointer());
			m_native.SetFreeFlag(false);
		}

		public unsafe int Count
		{
			get
			{
				// A missing table reads as zero fields instead of dereferencing null.
				if ((CATT_STRU*)m_native == null)
				{
					return 0;
				}
				// The stored count is a short widened to int, so it never exceeds 32767.
				return *(short*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 8);
			}
		}

		public unsafe IntPtr Handle
		{
			get
			{
				// Returns IntPtr.Zero when there is no table. This object keeps ownership, so an
				// owned table is still deleted on dispose.
				IntPtr result = new IntPtr((void*)(CATT_STRU*)m_native);
				return result;
			}
		}

		public unsafe Field this[string fieldName]
		{
			get
			{
				short num = -1;
				Field result = null;
				UnmanagedString val = new UnmanagedString((sbyte*)null);
				try
				{
					val.Assign(Module1.ManagedString2UnmanagedStringA(fieldName));
					// A negative result means the name was not found, which leaves the result
					// null.
					num = Module1._GetFldNo(m_native, (sbyte*)val);
					if (num >= 0)
					{
						// Example: with the array at address 1000, field 2 is at 1000 + 2*52 =
						// 1104.
						IntPtr handle = new IntPtr(*(nint*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 16) + num * 52);
						// The Field is built from the entry's address, unlike GetItem(string),
						// which fills a newly created Field through ayo.
						result = new Field(handle);
					}
				}
				finally
				{
					((IDisposable)val).Dispose();
				}
				return result;
			}
			set
			{
				// When the name is not found, the setter does nothing.
				SetItem(fieldName, value);
			}
		}

		public unsafe Field this[int index]
		{
			get
			{
				// No null or range check is made here. For example, index 3 reads the entry at
				// array + 3 * 52 = array + 156.
				IntPtr handle = new IntPtr(*(nint*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 16) + index * 52);
				Field result = new Field(handle);
				return result;
			}
			set
			{
				SetItem(index, value);
			}
		}

		public unsafe int AppendField(Field fld)
		{
			int result;
			// A return of -1 covers a missing table, a null field and a field with a null handle.
			if ((CATT_STRU*)m_native == null || fld == null)
			{
				result = -1;
				return result;
			}
			CFIELD_HEAD* ptr = null;
			int result2 = -1;
			IntPtr handle = fld.Handle;
			ptr = (CFIELD_HEAD*)handle.ToPointer();
			if (ptr == null)
			{
				result = -1;
				return result;
			}
			// The azf result is returned unchanged.
			result2 = Module1.azf(m_native, 1, ptr);
			result = result2;
			return result;
		}

		public unsafe int InsertField(int pos, Field fld)
		{
			int result;
			if ((CATT_STRU*)m_native == null || fld == null)
			{
				result = -1;
				return result;
			}
			CFIELD_HEAD* ptr = null;
			int result2 = -1;
			IntPtr handle = fld.Handle;
			ptr = (CFIELD_HEAD*)handle.ToPointer();
			if (ptr == null)
			{
				result = -1;
				return result;
			}
			// pos is narrowed to short, so 40000 wraps to -25536.
			result2 = Module1.aze(m_native, 1, ptr, (short)pos);
			result = result2;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DeleteField(string name)
		{
			bool result;
			if ((CATT_STRU*)m_native == null || name == null)
			{
				result = false;
				return result;
			}
			sbyte* ptr = null;
			int num = 0;
			ptr = Module1.ManagedString2UnmanagedStringA(name);
			num = Module1.azd(m_native, ptr);
			if (ptr != null)
			{
				// The converted name is freed right after azd and before the result is checked, so
				// neither outcome keeps the buffer.
				Module1.FreeUnmanagedBuffer(ptr);
			}
			// Only a positive azd result counts as deleted.
			result = num > 0;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DeleteField(int index)
		{
			bool result;
			if ((CATT_STRU*)m_native == null)
			{
				result = false;
				return result;
			}
			int num = 0;
			// index is narrowed to short before azd.
			num = Module1.azd(m_native, (short)index);
			result = num > 0;
			return result;
		}

		public unsafe Fields Clone()
		{
			Fields fields = null;
			Fields result;
			if ((CATT_STRU*)m_native == null)
			{
				result = null;
				return result;
			}
			fields = new Fields();
			if (fields == null)
			{
				result = null;
				return result;
			}
			// The clone owns the table it allocated, and azc fills that table from this one. The
			// caller must dispose the clone.
			Module1.azc(fields.m_native, m_native);
			result = fields;
			return result;
		}

		public unsafe int CalLengthOffset()
		{
			int num = 0;
			if ((CATT_STRU*)m_native != null)
			{
				// When there is no table, the azb result is replaced by 0.
				num = Module1.azb(m_native);
			}
			int result = num;
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Equals(Fields flds)
		{
			bool result;
			if ((CATT_STRU*)m_native != null && flds != null)
			{
				// Any nonzero aza result means equal. This overload takes Fields, so it does not
				// override object.Equals.
				if (Module1.aza(m_native, flds.m_native) != 0)
				{
					result = true;
					return result;
				}
				result = false;
				return result;
			}
			result = false;
			return result;
		}

		public unsafe Field GetItem(string fldName)
		{
			UnmanagedString val = null;
			Field result;
			if ((CATT_STRU*)m_native == null || fldName == null || string.IsNullOrEmpty(fldName))
			{
				result = null;
				return result;
			}
			// The Field is created before the lookup. An unknown name leaves it unused and returns
			// null.
			Field field = new Field();
			if (field == null)
			{
				result = null;
				return result;
			}
			short num = -1;
			result = null;
			val = new UnmanagedString(null);
			try
			{
				val.Assign(Module1.ManagedString2UnmanagedStringA(fldName));
				num = Module1._GetFldNo(m_native, (sbyte*)val);
				if (num >= 0)
				{
					IntPtr handle = field.Handle;
					// ayo receives the new Field first and the table entry second, the reverse of
					// the order used in SetItem.
					Module1.ayo((CFIELD_HEAD*)handle.ToPointer(), (CFIELD_HEAD*)(*(nint*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 16) + num * 52));
					result = field;
				}
			}
			finally
			{
				((IDisposable)val).Dispose();
			}
			return result;
		}

		public unsafe Field GetItem(int index)
		{
			Field field = null;
			Field result;
			// Indexes are checked against the stored count. With 5 fields, index 5 returns null.
			if ((CATT_STRU*)m_native == null || index < 0 || index >= *(short*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 8))
			{
				result = null;
				return result;
			}
			field = new Field();
			if (field == null)
			{
				result = null;
				return result;
			}
			IntPtr handle = field.Handle;
			Module1.ayo((CFIELD_HEAD*)handle.ToPointer(), (CFIELD_HEAD*)(*(nint*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 16) + index * 52));
			result = field;
			return result;
		}

		public unsafe void SetItem(string fldName, Field newVal)
		{
			UnmanagedString val = null;
			if ((CATT_STRU*)m_native == null || fldName == null || string.IsNullOrEmpty(fldName))
			{
				return;
			}
			short num = -1;
			val = new UnmanagedString(null);
			try
			{
				val.Assign(Module1.ManagedString2UnmanagedStringA(fldName));
				num = Module1._GetFldNo(m_native, (sbyte*)val);
				if (num >= 0)
				{
					IntPtr handle = newVal.Handle;
					// Here the table entry is the first ayo argument and newVal's handle the
					// second.
					Module1.ayo((CFIELD_HEAD*)(*(nint*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 16) + num * 52), (CFIELD_HEAD*)handle.ToPointer());
				}
			}
			finally
			{
				((IDisposable)val).Dispose();
			}
		}

		public unsafe void SetItem(int index, Field newVal)
		{
			// An out-of-range index or a null value makes this a silent no-op.
			if ((CATT_STRU*)m_native != null && newVal != null && index >= 0 && index < *(short*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 8))
			{
				IntPtr handle = newVal.Handle;
				Module1.ayo((CFIELD_HEAD*)(*(nint*)((byte*)NativeAttTable.op_MemberSelection(m_native) + 16) + index * 52), (CFIELD_HEAD*)handle.ToPointer());
			}
		}

		public void ReleaseManagedFields()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// m_native is disposed in the finally block, so it is released even if
				// ReleaseManagedFields throws. With disposing false, nothing is released.
				try
				{
					ReleaseManagedFields();
					return;
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
