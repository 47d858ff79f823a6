/*
 * Wraps a native particle-info record: quota, texture, blend and face settings, size, sort flag
 * and name. A handle-built instance borrows the record, and the parameterless constructor creates
 * an owned one. Clone copies this record into a fresh owned one, which is how ParticleElement
 * hands out infos that survive the element. Every accessor dereferences m_native without a check,
 * so the wrapper must not be used after dispose. Dispose and the finalizer both reach
 * ReleaseNative, which destroys the record only when it is owned.
 */
using System;

namespace RalteTec.Scene3D
{
	public unsafe partial class ParticleInfo : IDisposable
	{
		/// <summary>
		/// True only when this wrapper created the native record and must destroy it.
		/// </summary>
		private bool m_bFree;
		private CG3DParticleInfo* m_native;

		public ParticleInfo(IntPtr handle)
		{
			m_bFree = false;
			m_native = (CG3DParticleInfo*)handle.ToPointer();
		}

		/// <summary>
		/// Creates a new native particle info, which this wrapper owns; Clone fills it from another.
		/// </summary>
		public ParticleInfo()
		{
			// The new record starts with whatever defaults the native factory gives it.
			m_native = Module1.CreateParticleInfo();
			m_bFree = true;
		}

		~ParticleInfo()
		{
			Dispose(false);
		}

		private void ReleaseNative()
		{
			if (m_native != null && m_bFree)
			{
				{
					CG3DParticleInfo* __n = (CG3DParticleInfo*)m_native;
					if (__n != null) __n->Destroy(1);
					m_native = null;
				}
			}
		}

		private void prelim()
		{
			ReleaseNative();
		}

		public IntPtr Handle
		{
			get
			{
				IntPtr ip = new IntPtr((void*)m_native);
				return ip;
			}
		}

		public ParticleInfo Clone()
		{
			ParticleInfo pInfo = null;
			pInfo = new ParticleInfo();
			// The native Clone fills the new record from this one; the source is left untouched.
			pInfo.m_native->Clone(m_native);
			return pInfo;
		}
		public uint Quota
		{
			get
			{
				uint u = m_native->GetQuota();
				return u;
			}
		}
		/// <summary>
		/// 粒子影像
		/// </summary>
		public string TextureImage
		{
			get
			{
				string strText = Module1.UnManagedString2ManagedStringA(m_native->GetTextureImage());
				return strText;
			}
			set
			{
				// Null is ignored; other strings pass as a temporary ANSI copy that is deleted
				// after the call.
				if (value == null)
					return;
				sbyte* cText = Module1.ManagedString2UnmanagedStringA(value);
				m_native->SetTextureImage(cText);
				Module1.Delete((void*)cText);
			}
		}
		public float TextureRotate
		{
			get
			{
				float fVal = m_native->GetTextureRotate();
				return fVal;
			}
		}
		public SceneBlendType BlendType
		{
			get
			{
				// The native integer is cast straight to the enum, so values must match
				// SceneBlendType's numbering.
				SceneBlendType type = (SceneBlendType)m_native->GetBlendType();
				return type;
			}
		}
		public float Width
		{
			get
			{
				float fVal = m_native->GetWidth();
				return fVal;
			}
		}
		public float Height
		{
			get
			{
				float fVal = m_native->GetHeight();
				return fVal;
			}
		}
		public bool Sort
		{
			get
			{
				bool b = m_native->GetSort();
				return b;
			}
			set
			{
				m_native->SetSort(value);
			}
		}
		public RenderFaceType FaceType
		{
			get
			{
				RenderFaceType type = (RenderFaceType)m_native->GetFaceType();
				return type;
			}
			set
			{
				// Stored natively as a short, so the enum values must fit in 16 bits.
				m_native->SetFaceType((short)value);
			}
		}
		public string Name
		{
			get
			{
				string strText = Module1.UnManagedString2ManagedStringA(m_native->GetName());
				return strText;
			}
			set
			{
				if (value == null)
					return;
				sbyte* cText = Module1.ManagedString2UnmanagedStringA(value);
				m_native->SetName(cText);
				Module1.Delete((void*)cText);
			}
		}

		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				// Both paths release the same way; the finalizer takes the false branch.
				prelim();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
