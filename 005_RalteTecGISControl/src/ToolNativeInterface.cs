/*
 * Bridges managed delegates to a native tool callback table. The constructor allocates and resets
 * the table, and callers assign any of the fourteen public callback fields and then call
 * RegisterCallback. That call holds each non-null delegate with a GCHandle and stores its function
 * pointer in a numbered slot, 1 through 14 in field order. Handle exposes the table's address to
 * native code. Dispose frees the handles and then destroys the table, after which Handle returns
 * IntPtr.Zero.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GISControl
{
	internal class ToolNativeInterface : IDisposable
	{
		/// <summary>
		/// Creates the native callback table with every slot empty.
		/// </summary>
		public unsafe ToolNativeInterface()
		{
			// Module1.@new returns raw memory the size of ToolCallbackNative; ResetToolCallback
			// initialises it, and its return value is kept as the table pointer that
			// DestroyToolCallback releases on Dispose.
			this.m_native = Module1.ResetToolCallback((ToolCallbackNative*)Module1.@new((uint)sizeof(ToolCallbackNative)));
		}

		/// <summary>
		/// Only fields set before this call are installed; assigning a field afterwards changes
		/// nothing in the table until RegisterCallback runs again.
		/// </summary>
		public unsafe void RegisterCallback()
		{
			// With no table, nothing is registered and no handle is allocated.
			bool flag = this.m_native != null;
			if (flag)
			{
				bool flag2 = this.LMDownCallback != null;
				if (flag2)
				{
					// The GCHandle keeps the delegate reachable for as long as native code may
					// call through the function pointer; without it the collector could reclaim
					// the delegate while the pointer is still in the table. The same holds for
					// each slot below.
					this.delegateHandle_LMDown = GCHandle.Alloc(this.LMDownCallback);
					IntPtr functionPointerForDelegate = Marshal.GetFunctionPointerForDelegate(this.LMDownCallback);
					// Slot 1 takes LMDownCallback and each following block fills the next slot, so
					// reordering the blocks or changing a number changes which callback native
					// code reaches through that slot.
					Module1.SetToolCallbackFunction(this.m_native, 1, functionPointerForDelegate.ToPointer());
				}
				bool flag3 = this.LMUpCallback != null;
				if (flag3)
				{
					this.delegateHandle_LMUp = GCHandle.Alloc(this.LMUpCallback);
					IntPtr functionPointerForDelegate2 = Marshal.GetFunctionPointerForDelegate(this.LMUpCallback);
					Module1.SetToolCallbackFunction(this.m_native, 2, functionPointerForDelegate2.ToPointer());
				}
				bool flag4 = this.RMDownCallback != null;
				if (flag4)
				{
					this.delegateHandle_RMDown = GCHandle.Alloc(this.RMDownCallback);
					IntPtr functionPointerForDelegate3 = Marshal.GetFunctionPointerForDelegate(this.RMDownCallback);
					Module1.SetToolCallbackFunction(this.m_native, 3, functionPointerForDelegate3.ToPointer());
				}
				bool flag5 = this.RMUpCallback != null;
				if (flag5)
				{
					this.delegateHandle_RMUp = GCHandle.Alloc(this.RMUpCallback);
					IntPtr functionPointerForDelegate4 = Marshal.GetFunctionPointerForDelegate(this.RMUpCallback);
					Module1.SetToolCallbackFunction(this.m_native, 4, functionPointerForDelegate4.ToPointer());
				}
				bool flag6 = this.MMoveCallback != null;
				if (flag6)
				{
					this.delegateHandle_MMove = GCHandle.Alloc(this.MMoveCallback);
					IntPtr functionPointerForDelegate5 = Marshal.GetFunctionPointerForDelegate(this.MMoveCallback);
					Module1.SetToolCallbackFunction(this.m_native, 5, functionPointerForDelegate5.ToPointer());
				}
				bool flag7 = this.KeyDownCallback != null;
				if (flag7)
				{
					this.delegateHandle_KDown = GCHandle.Alloc(this.KeyDownCallback);
					IntPtr functionPointerForDelegate6 = Marshal.GetFunctionPointerForDelegate(this.KeyDownCallback);
					Module1.SetToolCallbackFunction(this.m_native, 6, functionPointerForDelegate6.ToPointer());
				}
				bool flag8 = this.KeyUpCallback != null;
				if (flag8)
				{
					this.delegateHandle_KUp = GCHandle.Alloc(this.KeyUpCallback);
					IntPtr functionPointerForDelegate7 = Marshal.GetFunctionPointerForDelegate(this.KeyUpCallback);
					Module1.SetToolCallbackFunction(this.m_native, 7, functionPointerForDelegate7.ToPointer());
				}
				bool flag9 = this.ConMenuCallback != null;
				if (flag9)
				{
					this.delegateHandle_CMenu = GCHandle.Alloc(this.ConMenuCallback);
					IntPtr functionPointerForDelegate8 = Marshal.GetFunctionPointerForDelegate(this.ConMenuCallback);
					Module1.SetToolCallbackFunction(this.m_native, 8, functionPointerForDelegate8.ToPointer());
				}
				bool flag10 = this.LDblClkCallback != null;
				if (flag10)
				{
					this.delegateHandle_LDblClk = GCHandle.Alloc(this.LDblClkCallback);
					IntPtr functionPointerForDelegate9 = Marshal.GetFunctionPointerForDelegate(this.LDblClkCallback);
					Module1.SetToolCallbackFunction(this.m_native, 9, functionPointerForDelegate9.ToPointer());
				}
				bool flag11 = this.RDblClkCallback != null;
				if (flag11)
				{
					this.delegateHandle_RDblClk = GCHandle.Alloc(this.RDblClkCallback);
					IntPtr functionPointerForDelegate10 = Marshal.GetFunctionPointerForDelegate(this.RDblClkCallback);
					Module1.SetToolCallbackFunction(this.m_native, 10, functionPointerForDelegate10.ToPointer());
				}
				bool flag12 = this.MDblClkCallback != null;
				if (flag12)
				{
					this.delegateHandle_MDblClk = GCHandle.Alloc(this.MDblClkCallback);
					IntPtr functionPointerForDelegate11 = Marshal.GetFunctionPointerForDelegate(this.MDblClkCallback);
					Module1.SetToolCallbackFunction(this.m_native, 11, functionPointerForDelegate11.ToPointer());
				}
				bool flag13 = this.MWheelCallback != null;
				if (flag13)
				{
					this.delegateHandle_MWheel = GCHandle.Alloc(this.MWheelCallback);
					IntPtr functionPointerForDelegate12 = Marshal.GetFunctionPointerForDelegate(this.MWheelCallback);
					Module1.SetToolCallbackFunction(this.m_native, 12, functionPointerForDelegate12.ToPointer());
				}
				bool flag14 = this.DelViewCallback != null;
				if (flag14)
				{
					this.delegateHandle_DelView = GCHandle.Alloc(this.DelViewCallback);
					IntPtr functionPointerForDelegate13 = Marshal.GetFunctionPointerForDelegate(this.DelViewCallback);
					Module1.SetToolCallbackFunction(this.m_native, 13, functionPointerForDelegate13.ToPointer());
				}
				bool flag15 = this.ProgressCallback != null;
				if (flag15)
				{
					this.delegateHandle_PGChanged = GCHandle.Alloc(this.ProgressCallback);
					IntPtr functionPointerForDelegate14 = Marshal.GetFunctionPointerForDelegate(this.ProgressCallback);
					// Slot 14 is the last; fields left null leave their slots as ResetToolCallback
					// set them.
					Module1.SetToolCallbackFunction(this.m_native, 14, functionPointerForDelegate14.ToPointer());
				}
			}
		}

		private unsafe void DisposeUnmanagedResources()
		{
			// IsAllocated is false for slots never registered, so only handles that
			// RegisterCallback created are freed; Free resets the field itself, so a second
			// Dispose frees nothing twice.
			bool isAllocated = this.delegateHandle_LMDown.IsAllocated;
			if (isAllocated)
			{
				this.delegateHandle_LMDown.Free();
			}
			bool isAllocated2 = this.delegateHandle_LMUp.IsAllocated;
			if (isAllocated2)
			{
				this.delegateHandle_LMUp.Free();
			}
			bool isAllocated3 = this.delegateHandle_RMDown.IsAllocated;
			if (isAllocated3)
			{
				this.delegateHandle_RMDown.Free();
			}
			bool isAllocated4 = this.delegateHandle_RMUp.IsAllocated;
			if (isAllocated4)
			{
				this.delegateHandle_RMUp.Free();
			}
			bool isAllocated5 = this.delegateHandle_MMove.IsAllocated;
			if (isAllocated5)
			{
				this.delegateHandle_MMove.Free();
			}
			bool isAllocated6 = this.delegateHandle_KDown.IsAllocated;
			if (isAllocated6)
			{
				this.delegateHandle_KDown.Free();
			}
			bool isAllocated7 = this.delegateHandle_KUp.IsAllocated;
			if (isAllocated7)
			{
				this.delegateHandle_KUp.Free();
			}
			bool isAllocated8 = this.delegateHandle_CMenu.IsAllocated;
			if (isAllocated8)
			{
				this.delegateHandle_CMenu.Free();
			}
			bool isAllocated9 = this.delegateHandle_LDblClk.IsAllocated;
			if (isAllocated9)
			{
				this.delegateHandle_LDblClk.Free();
			}
			bool isAllocated10 = this.delegateHandle_RDblClk.IsAllocated;
			if (isAllocated10)
			{
				this.delegateHandle_RDblClk.Free();
			}
			bool isAllocated11 = this.delegateHandle_MDblClk.IsAllocated;
			if (isAllocated11)
			{
				this.delegateHandle_MDblClk.Free();
			}
			bool isAllocated12 = this.delegateHandle_MWheel.IsAllocated;
			if (isAllocated12)
			{
				this.delegateHandle_MWheel.Free();
			}
			bool isAllocated13 = this.delegateHandle_DelView.IsAllocated;
			if (isAllocated13)
			{
				this.delegateHandle_DelView.Free();
			}
			bool isAllocated14 = this.delegateHandle_PGChanged.IsAllocated;
			if (isAllocated14)
			{
				this.delegateHandle_PGChanged.Free();
			}
			// The table is destroyed after the handles are freed, and the pointer is nulled so a
			// repeated Dispose skips it.
			bool flag = this.m_native != null;
			if (flag)
			{
				Module1.DestroyToolCallback(this.m_native, 1U);
				this.m_native = null;
			}
		}

		public unsafe IntPtr Handle
		{
			get
			{
				// IntPtr.Zero once the table is gone.
				return new IntPtr(this.m_native);
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Handles and table are released only on the disposing path.
			if (disposing)
			{
				DisposeUnmanagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Each delegate type fixes the calling signature of the function pointer made from it, so
		/// its parameters must match what native code passes through the slot.
		/// </summary>
		public delegate int LMouseDown(int Button, int Shift, int X, int Y);

		public delegate int LMouseUp(int Button, int Shift, int X, int Y);

		public delegate int RMouseDown(int Button, int Shift, int X, int Y);

		public delegate int RMouseUp(int Button, int Shift, int X, int Y);

		public delegate int MouseMove(int Button, int Shift, int X, int Y);

		/// <summary>
		/// Key callbacks take unsigned values and a repeat count instead of the mouse parameters.
		/// </summary>
		public delegate int KeyDown(uint Button, uint nRepCnt, uint Shift);

		public delegate int KeyUp(uint Button, uint nRepCnt, uint Shift);

		public delegate int ContextMenu(int X, int Y);

		public delegate int LDblClk(int Button, int Shift, int X, int Y);

		public delegate int RDblClk(int Button, int Shift, int X, int Y);

		public delegate int MDblClk(int Button, int Shift, int X, int Y);

		/// <summary>
		/// The second parameter carries the wheel delta where the button callbacks carry the shift
		/// state.
		/// </summary>
		public delegate int MouseWheel(int Button, int zDelta, int X, int Y);

		/// <summary>
		/// The only callback with no arguments and no return value.
		/// </summary>
		public delegate void DeleteView();

		/// <summary>
		/// Two pointer-sized unsigned values, matching the width of the native platform.
		/// </summary>
		public delegate int ProgressChanged(UIntPtr w, UIntPtr l);

		/// <summary>
		/// Replacing a field after registration leaves the table calling the old delegate, which
		/// its GCHandle still keeps alive.
		/// </summary>
		public ToolNativeInterface.LMouseDown LMDownCallback;

		public ToolNativeInterface.LMouseUp LMUpCallback;

		public ToolNativeInterface.RMouseDown RMDownCallback;

		public ToolNativeInterface.RMouseUp RMUpCallback;

		public ToolNativeInterface.MouseMove MMoveCallback;

		public ToolNativeInterface.KeyDown KeyDownCallback;

		public ToolNativeInterface.KeyUp KeyUpCallback;

		public ToolNativeInterface.ContextMenu ConMenuCallback;

		public ToolNativeInterface.LDblClk LDblClkCallback;

		public ToolNativeInterface.RDblClk RDblClkCallback;

		public ToolNativeInterface.MDblClk MDblClkCallback;

		public ToolNativeInterface.MouseWheel MWheelCallback;

		public ToolNativeInterface.DeleteView DelViewCallback;

		public ToolNativeInterface.ProgressChanged ProgressCallback;

		/// <summary>
		/// RegisterCallback and disposal check it for null before use.
		/// </summary>
		private unsafe ToolCallbackNative* m_native;

		/// <summary>
		/// One handle per slot; a handle stays unallocated until its callback is registered.
		/// </summary>
		private GCHandle delegateHandle_LMDown;

		private GCHandle delegateHandle_LMUp;

		private GCHandle delegateHandle_RMDown;

		private GCHandle delegateHandle_RMUp;

		private GCHandle delegateHandle_MMove;

		private GCHandle delegateHandle_KDown;

		private GCHandle delegateHandle_KUp;

		private GCHandle delegateHandle_CMenu;

		private GCHandle delegateHandle_LDblClk;

		private GCHandle delegateHandle_RDblClk;

		private GCHandle delegateHandle_MDblClk;

		private GCHandle delegateHandle_MWheel;

		private GCHandle delegateHandle_DelView;

		private GCHandle delegateHandle_PGChanged;
	}
}
