/*
 * Wraps a 24-byte native topology option item. It holds a 32-bit feature-class handle at offset 0,
 * a 64-bit Oid at offset 8, and two 16-bit values at offsets 16 and 18. Each accessor reads or
 * writes its slot directly, and returns zero or null when the pointer is gone. Clone copies the
 * whole block into a new item.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.Analysis.SpatialAnalysis
{
	public class TopoOptionItem : IDisposable
	{
		private readonly TopoOptionItemNative m_native;

		/// <summary>
		/// Creates the 24-byte native item, all zero, that this object owns and frees on dispose.
		/// </summary>
		public unsafe TopoOptionItem()
		{
			m_native = new TopoOptionItemNative();
			m_native.op_Assign((tagTopoOpItem*)Module1.@new((uint)sizeof(tagTopoOpItem)));
		}

		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((void*)(tagTopoOpItem*)m_native);
			}
		}

		public unsafe TopoOptionItem Clone()
		{
			TopoOptionItem topoOptionItem = null;
			topoOptionItem = new TopoOptionItem();
			IntPtr handle = topoOptionItem.Handle;
			// A plain byte copy, so the clone holds the same feature-class handle as this item and
			// not a separate class.
			Module1.memcpy(handle.ToPointer(), (void*)(tagTopoOpItem*)m_native, 24u);
			return topoOptionItem;
		}

		public unsafe SFeatureCls Sfcls
		{
			get
			{
				// Builds a new SFeatureCls around the stored handle on every read. A zero slot
				// gives null.
				if ((tagTopoOpItem*)m_native != null && ((int*)(tagTopoOpItem*)m_native)[0] != 0)
				{
					IntPtr nativeObject = new IntPtr(((int*)(tagTopoOpItem*)m_native)[0]);
					return new SFeatureCls(nativeObject);
				}
				return null;
			}
			set
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					((int*)(tagTopoOpItem*)m_native)[0] = 0;
					// The slot was cleared just above, so assigning null leaves zero and the
					// getter then returns null.
					if (value != null)
					{
						IntPtr handle = value.Handle;
						((int*)(tagTopoOpItem*)m_native)[0] = handle.ToInt32();
					}
				}
			}
		}

		public unsafe long Oid
		{
			get
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					// Index 1 of a long view is byte offset 8.
					return ((long*)(tagTopoOpItem*)m_native)[1];
				}
				return 0L;
			}
			set
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					((long*)(tagTopoOpItem*)m_native)[1] = value;
				}
			}
		}

		public unsafe short OpType
		{
			get
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					// Index 8 of a short view is byte offset 16. EntiyType, at index 9, is offset
					// 18.
					return ((short*)(tagTopoOpItem*)m_native)[8];
				}
				return 0;
			}
			set
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					((short*)(tagTopoOpItem*)m_native)[8] = value;
				}
			}
		}

		public unsafe short EntiyType
		{
			get
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					return ((short*)(tagTopoOpItem*)m_native)[9];
				}
				return 0;
			}
			set
			{
				if ((tagTopoOpItem*)m_native != null)
				{
					((short*)(tagTopoOpItem*)m_native)[9] = value;
				}
			}
		}

		public void ReleaseManagedTopoOption()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
		{
			if (p)
			{
				try
				{
					ReleaseManagedTopoOption();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(p: true);
			GC.SuppressFinalize((object)this);
		}
	}
}
