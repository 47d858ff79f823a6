/*
 * Wraps a native 3D box of six doubles stored in the order XMin, YMin, ZMin, XMax, YMax, ZMax and
 * owned through NativeRect3DHandle. The properties read and write slots 0 to 5 directly in native
 * memory; they return 0.0 and ignore writes when the pointer is empty. Save and Load move exactly
 * 48 bytes, the six doubles, between the box and a byte array through an unmanaged buffer, while
 * Clone and ToString read the same slots. Other geometry wrappers fill a Rect3D by passing its
 * Handle to native code.
 */
namespace RalteTec.GeoObjects.Geometry3D
{

public partial class Rect3D : System.IDisposable
{

	/// <summary>
	/// Creates a new zeroed native box that this object owns.
	/// </summary>
	public unsafe Rect3D()
	{
		this.m_native = new NativeRect3DHandle();
		// The handle's free flag stays on, so this allocation is freed with Module1.delete when
		// the box is disposed.
		this.m_native.op_Assign((D_3RECT*)Module1.@new((uint)sizeof(D_3RECT)));
	}

	/// <summary>
	/// Creates a new owned native box holding the given bounds, in the stored order XMin, YMin,
	/// ZMin, XMax, YMax, ZMax.
	/// </summary>
	public Rect3D(double xmin, double ymin, double zmin, double xmax, double ymax, double zmax) : this()
	{
		// Each assignment goes through a property setter that writes straight into the native box
		// allocated by this().
		this.XMin = xmin;
		this.YMin = ymin;
		this.ZMin = zmin;
		this.XMax = xmax;
		this.YMax = ymax;
		this.ZMax = zmax;
	}

	public global::System.IntPtr Handle
	{
		get
		{
			global::System.IntPtr result;

			unsafe
			{
				result = new System.IntPtr((void*)(D_3RECT*)this.m_native);
			}

			return result;
		}
	}

	public double XMin
	{
		get
		{
			double result;

			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					// Slot 0 of the native box; each bound property uses one fixed slot, 0 to 5,
					// in the stored order.
					result = ((double*)(D_3RECT*)this.m_native)[0];
				}
				else
				{
					result = 0.0;
				}
			}

			return result;
		}

        set
		{
			unsafe
			{
				// Without a native box the write is silently dropped.
				if ((D_3RECT*)this.m_native != null)
				{
					((double*)(D_3RECT*)this.m_native)[0] = value;
				}
			}
		}
	}

	public double YMin
	{
		get
		{
			double result;

			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					result = ((double*)(D_3RECT*)this.m_native)[1];
				}
				else
				{
					result = 0.0;
				}
			}

			return result;
		}

        set
		{
			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					((double*)(D_3RECT*)this.m_native)[1] = value;
				}
			}
		}
	}

	public double ZMin
	{
		get
		{
			double result;

			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					result = ((double*)(D_3RECT*)this.m_native)[2];
				}
				else
				{
					result = 0.0;
				}
			}

			return result;
		}

        set
		{
			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					((double*)(D_3RECT*)this.m_native)[2] = value;
				}
			}
		}
	}

	public double XMax
	{
		get
		{
			double result;

			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					result = ((double*)(D_3RECT*)this.m_native)[3];
				}
				else
				{
					result = 0.0;
				}
			}

			return result;
		}

        set
		{
			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					((double*)(D_3RECT*)this.m_native)[3] = value;
				}
			}
		}
	}

	public double YMax
	{
		get
		{
			double result;

			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					result = ((double*)(D_3RECT*)this.m_native)[4];
				}
				else
				{
					result = 0.0;
				}
			}

			return result;
		}

        set
		{
			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					((double*)(D_3RECT*)this.m_native)[4] = value;
				}
			}
		}
	}

	public double ZMax
	{
		get
		{
			double result;

			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					result = ((double*)(D_3RECT*)this.m_native)[5];
				}
				else
				{
					result = 0.0;
				}
			}

			return result;
		}

        set
		{
			unsafe
			{
				if ((D_3RECT*)this.m_native != null)
				{
					((double*)(D_3RECT*)this.m_native)[5] = value;
				}
			}
		}
	}

	public Rect3D Clone()
	{
		Rect3D result;

		unsafe
		{
			Rect3D rect3D = null;

			if ((D_3RECT*)this.m_native == null)
			{
				result = null;

				return result;
			}

			double* values = (double*)(D_3RECT*)this.m_native;

			// The copy gets its own native box through the six-argument constructor, so changing
			// one box never affects the other.
			rect3D = new Rect3D(values[0], values[1], values[2], values[3], values[4], values[5]);

			if (rect3D != null)
			{
				result = rect3D;
			}
			else
			{
				result = null;
			}
		}

		return result;
	}

	public override string ToString()
	{
		string result;

		unsafe
		{
			if ((D_3RECT*)this.m_native == null)
			{
				result = string.Empty;

				return result;
			}

			double* values = (double*)(D_3RECT*)this.m_native;

			// string.Format uses the current culture for each double; a box from 0 to 1 on every
			// axis prints as 0,0,0,1,1,1.
			result = string.Format("{0},{1},{2},{3},{4},{5}", new object[]
			{
				values[0],
				values[1],
				values[2],
				values[3],
				values[4],
				values[5]
			});
		}

		return result;
	}

	public bool Load(byte[] b)
	{
		bool result;

		unsafe
		{
			if ((D_3RECT*)this.m_native == null || b == null)
			{
				result = false;

				return result;
			}

			try
			{
				int num = b.Length;

				// Arrays shorter than 48 bytes are rejected; longer ones are accepted, and only
				// their first 48 bytes are used, so bytes 48 to 63 of a 64-byte array are ignored.
				if (num < 48)
				{
					result = false;

					return result;
				}

				// The whole array is first copied into an unmanaged buffer of the same size, and
				// then 48 bytes of it go into the box.
				sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);

				if (ptr == null)
				{
					result = false;

					return result;
				}

				global::System.IntPtr destination = new System.IntPtr(ptr);

				System.Runtime.InteropServices.Marshal.Copy(b, 0, destination, num);

				Module1.memcpy((void*)(D_3RECT*)this.m_native, (void*)ptr, 48U);

				Module1.FreeUnmanagedBuffer((void*)ptr);

				ptr = null;
				result = true;

				return result;
			}
			catch (global::System.Exception)
			{
			}

			// Any exception during the copy ends up here and gives false.
			result = false;
		}

		return result;
	}

	public byte[] Save()
	{
		byte[] result;

		unsafe
		{
			if ((D_3RECT*)this.m_native == null)
			{
				result = null;

				return result;
			}

			byte[] array = null;

			try
			{
				// The size is fixed at the six doubles of the box, whatever sizeof(D_3RECT) is.
				int num = 48;

				sbyte* ptr = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);

				if (ptr == null)
				{
					result = null;

					return result;
				}

				Module1.memcpy((void*)ptr, (void*)(D_3RECT*)this.m_native, (uint)num);

				array = new byte[num];

				global::System.IntPtr source = new System.IntPtr((void*)ptr);

				System.Runtime.InteropServices.Marshal.Copy(source, array, 0, num);

				Module1.FreeUnmanagedBuffer((void*)ptr);

				ptr = null;
			}
			catch (global::System.Exception)
			{
			}

			// Null when the buffer could not be allocated or an exception was caught; otherwise
			// the 48 bytes that Load reads back.
			result = array;
		}

		return result;
	}

	public void ReleaseManagedResources()
	{
	}

	protected virtual void Dispose(bool b)
	{
		if (b)
		{
			try
			{
				this.ReleaseManagedResources();
			}
			finally
			{
				// The finally block disposes the handle even if ReleaseManagedResources throws.
				this.m_native.Dispose();
			}
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The handle is never replaced, so after disposal the pointer is null and the properties read
	/// 0.0.
	/// </summary>
	private readonly NativeRect3DHandle m_native;
}

}
