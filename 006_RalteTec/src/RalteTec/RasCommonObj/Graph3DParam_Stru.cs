/*
 * Presents a native tagGraph3DParam record, allocated in the constructor and owned by a
 * Graph3DParamPointer, through properties for the parts this class knows. XyStNo is a short at
 * byte 48, six doubles from 56 to 103 are read and written as one array, and GraType and PrjType
 * are shorts at 104 and 106. Clone copies the raw record, including bytes 0 to 47 that no property
 * here reaches. Dispose runs an empty hook and frees the record.
 */
using System;
using System.Runtime.InteropServices;
namespace RalteTec.RasCommonObj
{
	public class Graph3DParam_Stru:IDisposable
	{
		private readonly Graph3DParamPointer m_native;

		/// <summary>
		/// A record of its own, zeroed, freed on Dispose.
		/// </summary>
		public unsafe Graph3DParam_Stru()
		{
		    m_native = new Graph3DParamPointer();
		    m_native.Attach((tagGraph3DParam*)Module1.@new((uint)sizeof(tagGraph3DParam)));
		}
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					IntPtr ptrStrc = new IntPtr(Graph3DParamPointer.op_MemberSelection(m_native));
					return ptrStrc;
				}
			}
		}
		public unsafe Graph3DParam_Stru Clone()
		{
			Graph3DParam_Stru s=null;
			s = new Graph3DParam_Stru();
			Graph3DParam_Stru cs;
			
				IntPtr ptrStrc = s.Handle;
				// Copies a fixed 112 bytes, which covers every offset used here up to PrjType
				// ending at 108; the clone is a separate record freed by its own Dispose.
				Module1.memcpy(ptrStrc.ToPointer(), Graph3DParamPointer.op_MemberSelection(m_native), 112);
				cs = s;
			
			return cs;
		}

		public short XyStNo
		{
			set
			{
				unsafe
				{
					tagGraph3DParam* t = Graph3DParamPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(short*)((byte*)t + 48)=value;
				}
			}
			get
			{
				unsafe
				{
					tagGraph3DParam*  t= Graph3DParamPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(short*)((byte*)t + 48);
				}
			}
		}
		/// <summary>
		/// Returns null when no record is held; otherwise a new array, so changing it does not
		/// change the record.
		/// </summary>
		public double[] GetF3dPar()
		{
			double[] ds = null;
			unsafe
			{
				if (Graph3DParamPointer.op_MemberSelection(m_native) == null)
					return null;
				ds = new double[6];
				ds[0] = *(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 56);
				ds[1] = *(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 64);
				ds[2] = *(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 72);
				ds[3] = *(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 80);
				ds[4] = *(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 88);
				ds[5] = *(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 96);
			}
			double[] ds2 = ds;
			return ds2;
		}
		public void SetF3dPar( double [] newVal)
		{
			double[] ds = null;
			ds = newVal;
			// A null array, or one longer than six, is ignored. A shorter one fills from the
			// start, so two values go to 56 and 64 and the other four stay as they were.
			if (ds == null || ds.Length>6)
			{
			  return;
			}
			unsafe
			{
				if (Graph3DParamPointer.op_MemberSelection(m_native) == null || ds == null)
					return;
				// Element index lands at 56 + index * 8, so index 5 writes offset 96.
				for (int index = 0; index < ds.Length; index++)
				{
					*(double*)((byte*)Graph3DParamPointer.op_MemberSelection(m_native) + 56 + index * 8) = ds[index];
				}
			}
		}
		public short GraType
		{
			set
			{
				unsafe
				{
					tagGraph3DParam*  t= Graph3DParamPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(short*)((byte*)t + 104)=value;
				}
			}
			get
			{
				unsafe
				{
					tagGraph3DParam*  t= Graph3DParamPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(short*)((byte*)t + 104);
				}
			}
		}

		public short PrjType
		{
			set
			{
				unsafe
				{
					tagGraph3DParam* t = Graph3DParamPointer.op_MemberSelection(m_native);
					if (t == null)
						return;
					*(short*)((byte*)t + 106) = value;
				}
			}
			get
			{
				unsafe
				{
					tagGraph3DParam* t = Graph3DParamPointer.op_MemberSelection(m_native);
					if (t == null)
						return 0;
					return *(short*)((byte*)t + 106);
				}
			}
		}

		public void ReleaseGraph3DParam()
		{
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseGraph3DParam();
				}
				finally
				{
					this.m_native.Dispose();
				}
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
