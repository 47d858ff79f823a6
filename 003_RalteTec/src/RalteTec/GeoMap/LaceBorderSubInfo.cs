/*
 * Managed mirrors of native lace and line-style structs, each copying its plain fields to or from
 * a struct reached through an IntPtr. LaceCornerSubInfo, LaceBorderSubInfo and LaceLineInfo also
 * carry embedded point or line info: PtrToStructure wraps the address of the embedded field and
 * keeps the Clone of that wrapper, and GetInfo and SetInfo expose it. Only LaceCornerSubInfo,
 * FullLineInfo and MarginLineInfo can write back through StructureToPtr. A zero pointer makes
 * every conversion return without changing anything.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary> 签字角点的可用属性定义 </summary>
	#region
	public class LaceCornerSubInfo
	{
		/// <summary> 筏形符号边缘交叉 </summary>		
		public double X;
		/// <summary> 筏形符号边缘宽度 </summary>		
		public double Y;

		/// <summary>
		/// Point info read from the native struct or given through SetInfo; it stays null until one
		/// of those runs.
		/// </summary>
		RalteTec.GeoObjects.Info.PntInfo m_pntinfo;

		#region 函数定义
		/// <summary> 从非托管结构转换 </summary>
		#region  非托管结构转换
		unsafe public void PtrToStructure(System.IntPtr ptr)
		{
			unsafe
			{
				SGLaceCornerSubInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGLaceCornerSubInfo*)(void*)ptr;

				if (native == null)
					return;
				this.X = native->X;
				this.Y = native->Y;



				// This is the address of the struct's embedded pntinfo field, not a separate
				// allocation; the object keeps the clone taken next, not this wrapper.
				System.IntPtr info_ptr = new System.IntPtr((void*)(&native->pntinfo));
				this.m_pntinfo = (RalteTec.GeoObjects.Info.PntInfo)((new RalteTec.GeoObjects.Info.PntInfo(info_ptr)).Clone());


			}
		}

		/// <summary> 转换为非托管结构：位置，以及（有时）点符号信息 </summary>
		unsafe public void StructureToPtr(System.IntPtr ptr)
		{
			SGLaceCornerSubInfo* native = null;

			// A zero pointer writes nothing.
			if (System.IntPtr.Zero == ptr)
				return;

			native = (SGLaceCornerSubInfo*)(void*)ptr;
			native->X = this.X;
			native->Y = this.Y;

			// Without point info the native point style is left as it was; otherwise its record is
			// copied into the embedded field.
			if (this.m_pntinfo != null && this.m_pntinfo.Handle != System.IntPtr.Zero)
			{
				// Copies exactly sizeof(PNTSYMBOL_INFOstruct) bytes from the info's native record
				// over the embedded field.
				Module1.memcpy((void*)(&native->pntinfo), (void*)this.m_pntinfo.Handle, (uint)sizeof(PNTSYMBOL_INFOstruct));
			}
		}
		#endregion


		#region  符号信息
		/// <summary>
		/// Returns the stored instance itself, so changes made to it show up in a later
		/// StructureToPtr.
		/// </summary>
		public RalteTec.GeoObjects.Info.PntInfo GetInfo()
		{
			if (m_pntinfo == null)
				return null;

			return m_pntinfo;
		}

		public void SetInfo(RalteTec.GeoObjects.Info.PntInfo info)
		{
			// Null is ignored, so once info is set it cannot be cleared back to null this way.
			if (info == null)
				return;

			this.m_pntinfo = info;

		}

		#endregion
		#endregion  


	}
	#endregion

	/// <summary> 签字边缘信息的对外属性定义 </summary>
	#region
	public class LaceBorderSubInfo
	{
		/// <summary> 筏形符号边缘距离 </summary>		
		public double Offset;
		/// <summary> 筏形符号边缘间距 </summary>		
		public double Gap;

		RalteTec.GeoObjects.Info.PntInfo m_pntinfo;

		#region 函数定义
		/// <summary> 从非托管结构转换 </summary>
		#region  非托管结构转换
		unsafe public void PtrToStructure(System.IntPtr ptr)
		{
			unsafe
			{
				SGLaceBorderSubInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGLaceBorderSubInfo*)(void*)ptr;

				if (native == null)
					return;
				this.Offset = native->Offset;
				this.Gap = native->Gap;


				System.IntPtr info_ptr = new System.IntPtr((void*)(&native->pntinfo));
				// Uses the same embedded-field clone as the corner type; this class has no
				// StructureToPtr, so changes stay on the managed side.
				this.m_pntinfo = (RalteTec.GeoObjects.Info.PntInfo)((new RalteTec.GeoObjects.Info.PntInfo(info_ptr)).Clone());


			}
		}
		#endregion


		#region  符号信息
		public RalteTec.GeoObjects.Info.PntInfo GetInfo()
		{
			if (m_pntinfo == null)
				return null;

			return m_pntinfo;
		}

		public void SetInfo(RalteTec.GeoObjects.Info.PntInfo info)
		{
			if (info == null)
				return;

			this.m_pntinfo = info;

		}

		#endregion
		#endregion  


	}
	#endregion

	/// <summary> 边缘图元的可用属性定义 </summary> 
	#region
	public class LaceLineInfo
	{
		/// <summary> 交叉的类型 </summary>		
		public short Rounding;
		/// <summary> 偏差量 </summary>		
		public double Offset;

		/// <summary>
		/// Line info for the style, filled from the native field named pntinfo.
		/// </summary>
		RalteTec.GeoObjects.Info.LinInfo m_lininfo;
		#region 函数定义
		/// <summary> 从非托管结构转换 </summary>
		#region  非托管结构转换
		unsafe public void PtrToStructure(System.IntPtr ptr)
		{
			unsafe
			{
				SGLaceLineInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGLaceLineInfo*)(void*)ptr;

				if (native == null)
					return;
				// Rounding is copied as a short, with no range check.
				this.Rounding = native->Rounding;
				this.Offset = native->Offset;


				// Here the embedded field named pntinfo is read as line info.
				System.IntPtr info_ptr = new System.IntPtr((void*)(&native->pntinfo));
				this.m_lininfo = (RalteTec.GeoObjects.Info.LinInfo)((new RalteTec.GeoObjects.Info.LinInfo(info_ptr)).Clone());

			}
		}
		#endregion


		#region  符号信息
		public RalteTec.GeoObjects.Info.LinInfo GetInfo()
		{
			if (m_lininfo == null)
				return null;

			return m_lininfo;
		}

		public void SetInfo(RalteTec.GeoObjects.Info.LinInfo info)
		{
			if (info == null)
				return;

			this.m_lininfo = info;

		}

		#endregion
		#endregion  
	}
	#endregion

	/// <summary> 实线笔的可用属性定义 </summary>
	#region
	public class FullLineInfo
	{
		/// <summary> 宽度 </summary>
		public float Width;
		/// <summary> 颜色 </summary>
		public int Color;

		#region 函数定义
		/// <summary> 从非托管结构转换 </summary>
		#region  非托管结构转换
		unsafe public void PtrToStructure(System.IntPtr ptr)
		{
			unsafe
			{
				SGFullLineInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGFullLineInfo*)ptr;

				if (native == null)
					return;

				// Width and Color are copied field for field; Color stays the raw int that the
				// native struct holds.
				this.Width = native->Width;
				this.Color = native->Color;


			}



		}
		#endregion

		#region  非托管结构转换
		unsafe public void StructureToPtr(System.IntPtr ptr)
		{
			unsafe
			{
				SGFullLineInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGFullLineInfo*)ptr;

				if (native == null)
					return;

				// Writes both fields straight into the caller's struct and leaves the rest of it
				// alone.
				native->Width = this.Width;
				native->Color = this.Color;


			}
		}
		#endregion
		#endregion
	}
	#endregion 

	/// <summary> 线与边缘图元线颜色信息属性定义 </summary>
	#region
	public class MarginLineInfo
	{
		/// <summary> 背景颜色的类型，0表示前景与背景相同，1表示用x颜色描绘背景颜色,2表示不用描绘。 </summary>
		public byte Type;
		/// <summary> 宽度 </summary>
		public float Width;
		/// <summary> 颜色 </summary>
		public int Color;

		#region 函数定义
		/// <summary> 从非托管结构转换 </summary>
		#region  非托管结构转换
		unsafe public void PtrToStructure(System.IntPtr ptr)
		{
			unsafe
			{
				SGMarginLineInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGMarginLineInfo*)ptr;

				if (native == null)
					return;

				// The native Type is signed, and the casts here and in StructureToPtr reinterpret
				// the bits: a Type of 200 is stored as -56 and read back as 200, while the
				// documented values 0 to 2 pass through unchanged.
				this.Type = (byte)native->Type;
				this.Width = native->Width;
				this.Color = native->Color;


			}



		}
		#endregion

		#region  非托管结构转换
		unsafe public void StructureToPtr(System.IntPtr ptr)
		{
			unsafe
			{
				SGMarginLineInfo* native = null;

				if (System.IntPtr.Zero == ptr)
					return;

				native = (SGMarginLineInfo*)ptr;

				if (native == null)
					return;

				native->Type = (sbyte)this.Type;
				native->Width = this.Width;
				native->Color = this.Color;


			}
		}
		#endregion
		#endregion
	}

	#endregion
}
