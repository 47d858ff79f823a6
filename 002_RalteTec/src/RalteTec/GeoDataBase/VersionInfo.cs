/*
 * Exposes a native VERSION_INFO record as version properties, using fixed byte offsets with no
 * padding between fields. Name takes bytes 0..127, Owner 128..157, ID 158..161, the access byte
 * 162 and StateID 163..166. Description takes 167..294, ParentName 295..422, ParentOwner 423..452
 * and ParentID 453..456, so the parent fields repeat the 128 + 30 + 4 byte pattern of Name, Owner
 * and ID. Getters return zero, an empty string or Public when no record is held, and setters then
 * do nothing.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec;

namespace RalteTec.GeoDataBase
{
	public unsafe class VersionInfo : IDisposable
	{
		/// <summary>
		/// Created in the constructor and never replaced; its implicit conversion gives the
		/// VERSION_INFO pointer that every accessor uses.
		/// </summary>
		private readonly VersionInfoHandle m_native;

		public IntPtr Handle
		{
			get
			{
				return new IntPtr((void*)(VERSION_INFO*)this.m_native);
			}
		}

		public string Name
		{
			get
			{
				return (((VERSION_INFO*)this.m_native != null) ? new string((sbyte*)(VERSION_INFO*)this.m_native) : string.Empty);
			}
			set
			{
				sbyte* unmanagedStringA;
				// Null or empty names are skipped, so the name cannot be blanked here.
				if ((VERSION_INFO*)this.m_native != null && !string.IsNullOrEmpty(value))
				{
					unmanagedStringA = Module1.ManagedString2UnmanagedStringA(value);
					if (unmanagedStringA != null)
					{
						// With 128, lstrcpynA keeps at most 127 characters plus a terminator,
						// which fills bytes 0..127 up to the Owner slot.
						Module1.lstrcpynA((sbyte*)(VERSION_INFO*)this.m_native, unmanagedStringA, 128);
						Module1.dyb(unmanagedStringA);
					}
				}
			}
		}

		public string Owner
		{
			get
			{
				string text;
				if ((VERSION_INFO*)this.m_native == null)
				{
					text = string.Empty;
				}
				else
				{
					text = new string((sbyte*)(VERSION_INFO*)this.m_native + 128 / sizeof(sbyte));
				}
				return text;
			}
			set
			{
				sbyte* unmanagedStringA;
				if ((VERSION_INFO*)this.m_native != null && value != null)
				{
					unmanagedStringA = Module1.ManagedString2UnmanagedStringA(value);
					if (unmanagedStringA != null)
					{
						// Thirty bytes cover 128..157, ending where ID starts. A 40-character
						// owner keeps its first 29 characters.
						Module1.lstrcpynA((sbyte*)(VERSION_INFO*)this.m_native + 128 / sizeof(sbyte), unmanagedStringA, 30);
						Module1.dyb(unmanagedStringA);
					}
				}
			}
		}

		public int ID
		{
			get
			{
				int num;
				if ((VERSION_INFO*)this.m_native == null)
				{
					num = 0;
				}
				else
				{
					// The int is read at byte 158, straight after the 30-byte Owner slot.
					num = *((int*)((sbyte*)(VERSION_INFO*)this.m_native + 158));
				}
				return num;
			}
			set
			{
				// Negative values are skipped, leaving the old ID; StateID and ParentID follow the
				// same rule.
				if ((VERSION_INFO*)this.m_native != null && value >= 0)
				{
					*((int*)((sbyte*)(VERSION_INFO*)this.m_native + 158)) = value;
				}
			}
		}

		public VerAccessType Access
		{
			get
			{
				if ((VERSION_INFO*)this.m_native == null)
				{
					return VerAccessType.Public;
				}
				VerAccessType access;
				// The byte at 162 maps 0, 1 and 2 to Private, Public and Protected; any other byte
				// reads as Public.
				switch (*((sbyte*)(VERSION_INFO*)this.m_native + 162 / sizeof(sbyte)))
				{
					case 0:
						{
							access = VerAccessType.Private;
							break;
						}
					case 1:
						{
							access = VerAccessType.Public;
							break;
						}
					case 2:
						{
							access = VerAccessType.Protected;
							break;
						}
					default:
						{
							access = VerAccessType.Public;
							break;
						}
				}
				return access;
			}
			set
			{
				if ((VERSION_INFO*)this.m_native != null)
				{
					switch (value)
					{
						case VerAccessType.Private:
							{
								*((sbyte*)(VERSION_INFO*)this.m_native + 162 / sizeof(sbyte)) = 0;
								break;
							}
						case VerAccessType.Public:
							{
								*((sbyte*)(VERSION_INFO*)this.m_native + 162 / sizeof(sbyte)) = 1;
								break;
							}
						case VerAccessType.Protected:
							{
								*((sbyte*)(VERSION_INFO*)this.m_native + 162 / sizeof(sbyte)) = 2;
								break;
							}
						// Any other enum value is written as 1, so it reads back as Public.
						default:
							{
								*((sbyte*)(VERSION_INFO*)this.m_native + 162 / sizeof(sbyte)) = 1;
								break;
							}
					}
				}
			}
		}

		public int StateID
		{
			get
			{
				int num;
				if ((VERSION_INFO*)this.m_native == null)
				{
					num = 0;
				}
				else
				{
					// StateID starts at byte 163, right after the one-byte access field, so this
					// int sits at an odd offset.
					num = *((int*)((sbyte*)(VERSION_INFO*)this.m_native + 163));
				}
				return num;
			}
			set
			{
				if ((VERSION_INFO*)this.m_native != null && value >= 0)
				{
					*((int*)((sbyte*)(VERSION_INFO*)this.m_native + 163)) = value;
				}
			}
		}

		public string Description
		{
			get
			{
				string text;
				if ((VERSION_INFO*)this.m_native == null)
				{
					text = string.Empty;
				}
				else
				{
					text = new string((sbyte*)(VERSION_INFO*)this.m_native + 167 / sizeof(sbyte));
				}
				return text;
			}
			set
			{
				sbyte* unmanagedStringA;
				if ((VERSION_INFO*)this.m_native != null && value != null)
				{
					unmanagedStringA = Module1.ManagedString2UnmanagedStringA(value);
					if (unmanagedStringA != null)
					{
						// The 128-byte cap keeps the description inside 167..294, ending where
						// ParentName begins.
						Module1.lstrcpynA((sbyte*)(VERSION_INFO*)this.m_native + 167 / sizeof(sbyte), unmanagedStringA, 128);
						Module1.dyb(unmanagedStringA);
					}
				}
			}
		}

		public string ParentName
		{
			get
			{
				string text;
				if ((VERSION_INFO*)this.m_native == null)
				{
					text = string.Empty;
				}
				else
				{
					text = new string((sbyte*)(VERSION_INFO*)this.m_native + 295 / sizeof(sbyte));
				}
				return text;
			}
			set
			{
				sbyte* unmanagedStringA;
				if ((VERSION_INFO*)this.m_native != null && value != null)
				{
					unmanagedStringA = Module1.ManagedString2UnmanagedStringA(value);
					if (unmanagedStringA != null)
					{
						Module1.lstrcpynA((sbyte*)(VERSION_INFO*)this.m_native + 295 / sizeof(sbyte), unmanagedStringA, 128);
						Module1.dyb(unmanagedStringA);
					}
				}
			}
		}

		public string ParentOwner
		{
			get
			{
				string text;
				if ((VERSION_INFO*)this.m_native == null)
				{
					text = string.Empty;
				}
				else
				{
					text = new string((sbyte*)(VERSION_INFO*)this.m_native + 423 / sizeof(sbyte));
				}
				return text;
			}
			set
			{
				sbyte* unmanagedStringA;
				if ((VERSION_INFO*)this.m_native != null && value != null)
				{
					unmanagedStringA = Module1.ManagedString2UnmanagedStringA(value);
					if (unmanagedStringA != null)
					{
						// As with Owner, 30 bytes keep the parent owner in 423..452, before
						// ParentID at 453.
						Module1.lstrcpynA((sbyte*)(VERSION_INFO*)this.m_native + 423 / sizeof(sbyte), unmanagedStringA, 30);
						Module1.dyb(unmanagedStringA);
					}
				}
			}
		}

		public int ParentID
		{
			get
			{
				int num;
				if ((VERSION_INFO*)this.m_native == null)
				{
					num = 0;
				}
				else
				{
					num = *((int*)((sbyte*)(VERSION_INFO*)this.m_native + 453));
				}
				return num;
			}
			set
			{
				if ((VERSION_INFO*)this.m_native != null && value >= 0)
				{
					*((int*)((sbyte*)(VERSION_INFO*)this.m_native + 453)) = value;
				}
			}
		}

		public void ReleaseUnmanaged()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			if (flag)
			{
				// The finally block disposes the holder even if ReleaseUnmanaged throws.
				try
				{
					this.ReleaseUnmanaged();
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

        /// <summary>
        /// A new VersionInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe VersionInfo()
        {
            this.m_native = new VersionInfoHandle();
            this.m_native.op_Assign(Module1.gdb_New<VERSION_INFO>());
        }
	}
}
