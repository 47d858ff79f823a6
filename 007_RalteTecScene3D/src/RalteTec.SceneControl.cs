/*
 * Supports a native scene component hosted in managed code: it tracks module load and unload
 * through static flags and the counter alf, keeps managed objects reachable from native memory
 * through GCHandles stored as 32-bit ints, fills and copies native structs field by field at fixed
 * byte offsets, and edits 3D polylines. InitializeNativeModule raises alf, and OnDomainUnload and
 * FinishUnloadWithException lower it, running cbu when it reaches zero. A handle slot must be
 * allocated before its target is set or read. The polyline helpers read 24-byte points from the
 * CVarLine 8 bytes into a CAnyLine and store rebuilt buffers through dxz.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using b;

internal partial class Module1
{
	/// <summary>
	/// uint.MaxValue serves as the not-set marker for both reason fields, so any other value, zero
	/// included, counts as set.
	/// </summary>
	internal static bool IsDllMainInitialized()
	{
		return __native_dllmain_reason != uint.MaxValue;
	}

	internal static bool IsVcclritReasonSet()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

	internal static bool IsNativeLifecycleIdle()
	{
		// True when the DllMain reason is unset, when the vcclrit reason is set, or when the
		// DllMain reason is 2 or higher. It is false only for a DllMain reason of 0 or 1 with no
		// vcclrit reason.
		return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason >= 2u && __native_dllmain_reason != 0u);
	}

	/// <summary>
	/// Ignores cookie and returns 0; the KeepAlive call does not affect the result.
	/// </summary>
	internal static unsafe int NoOpExitCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	internal static bool IsCrtInitializationNeeded()
	{
		// Needs initialization when caz() holds and alc is still false, or when cba() holds, ale
		// is false and the startup state is still uninitialized. RunExitCleanup clears alc and
		// ale, so after cleanup this can report true again.
		return (caz() && !Module1.alc) || (cba() && !Module1.ale && Module1.__native_startup_state == __enative_startup_state.__uninitialized);
	}

	internal static bool IsManagedInitialized()
	{
		return Module1.ald;
	}

	internal static void ResetExitRequested()
	{
		Module1.aku = 0;
	}

	internal static void ResetExitGuard()
	{
		// Clearing akk re-arms OnDomainUnload, whose body runs only while akk can be swapped from
		// 0 to 1.
		Module1.akk = 0;
	}

	internal static void ResetPrimaryProgress()
	{
		Module1.akx = Progress.State.NotStarted;
	}

	internal static void ResetSecondaryProgress()
	{
		Module1.aks = Progress.State.NotStarted;
	}

	internal static void ResetTertiaryProgress()
	{
		Module1.ala = Progress.State.NotStarted;
	}

	internal static void ResetQuaternaryProgress()
	{
		Module1.akn = Progress.State.NotStarted;
	}

	internal unsafe static void ReportAppDomainInitFailure(LanguageSupport* support)
	{
		// Stores the stage message in the support's handle slot before cbd runs.
		// InitializeNativeModule reads the same slot back when it reports a failure, and the slot
		// must already hold a handle from AllocNativeHandleSlot.
		Module1.SetNativeHandleTarget((NativeHandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.cbd();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* support)
	{
		Module1.SetNativeHandleTarget((NativeHandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
		// The message is set before dvi is called with the OnDomainUnload handler, so if
		// registration throws, the slot names the registration stage.
		Module1.dvi(new EventHandler(Module1.OnDomainUnload));
	}

	internal static void InvokeAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	internal unsafe static int RunExitCleanup(void* cookie)
	{
		// alc is cleared on every call, but _cexit runs only while aln is set.
		Module1._exit_callback();
		Module1.alc = false;
		// aln is cleared together with the state reset, so a second call skips _cexit. Resetting
		// the state to uninitialized lets IsCrtInitializationNeeded report true again through its
		// cba branch.
		if (Module1.aln)
		{
			Module1._cexit();
			Module1.__native_startup_state = __enative_startup_state.__uninitialized;
			Module1.aln = false;
		}
		Module1.ale = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Runs only when aku is non-zero, and the Interlocked.Exchange lets only the first caller
		// through until ResetExitGuard clears akk. Repeated unload events therefore do not
		// decrement alf twice.
		if (Module1.aku != 0 && Interlocked.Exchange(ref Module1.akk, 1) == 0)
		{
			// The decrement result is captured before the exit callback runs, so cbu fires only
			// for the caller that took alf to zero. For example, alf 1 becomes 0 and cbu runs,
			// while alf 2 becomes 1 and it does not.
			bool flag = Interlocked.Decrement(ref Module1.alf) == 0;
			Module1._app_exit_callback();
			if (flag)
			{
				Module1.cbu();
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void FinishUnloadWithException(LanguageSupport* support, Exception innerException)
	{
		// Mirrors the counter release in OnDomainUnload for a load that failed after alf was
		// raised. Any exception from this cleanup goes to dvh together with the original one, and
		// the untyped catch passes null for the cleanup exception.
		try
		{
			bool flag = Interlocked.Decrement(ref Module1.alf) == 0;
			Module1.InvokeAppExitCallback();
			if (flag)
			{
				Module1.cbu();
			}
		}
		catch (Exception ex)
		{
			Module1.dvh(innerException, ex);
		}
		catch
		{
			Module1.dvh(innerException, null);
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeNativeModule(LanguageSupport* support)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Module1.SetNativeHandleTarget((NativeHandleSlot*)support, "The C++ module failed to load.\n");
			// The increment sits in the finally of an empty try inside a constrained region, so an
			// asynchronous abort cannot separate it from setting flag. The catch blocks use flag
			// to decide whether alf must be given back.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.alf);
				flag = true;
			}
			// cbr runs after the counter is raised. If it throws, the counter is released through
			// FinishUnloadWithException, and dvf receives the stage message currently in the slot.
			Module1.cbr((LanguageSupport*)support);
		}
		catch (Exception ex)
		{
			// A failure before the increment leaves flag false and alf untouched, which keeps
			// increments and decrements paired.
			if (flag)
			{
				Module1.FinishUnloadWithException((LanguageSupport*)support, ex);
			}
			Module1.dvf(Module1.GetNativeHandleTarget((NativeHandleSlot*)support), ex);
		}
		catch
		{
			if (flag)
			{
				Module1.FinishUnloadWithException((LanguageSupport*)support, null);
			}
			Module1.dvf(Module1.GetNativeHandleTarget((NativeHandleSlot*)support), null);
		}
	}

	internal unsafe static LanguageSupport* AllocateNativeHandle(LanguageSupport* support)
	{
		Module1.AllocNativeHandleSlot((NativeHandleSlot*)support);
		return support;
	}

	internal unsafe static void FreeNativeHandle(LanguageSupport* support)
	{
		Module1.FreeNativeHandleSlot((NativeHandleSlot*)support);
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and keeps its value as a 32-bit int in the slot's
	/// first four bytes. SetNativeHandleTarget later changes the target without allocating again.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static NativeHandleSlot* AllocNativeHandleSlot(NativeHandleSlot* slot)
	{
		*(int*)slot = (int)((IntPtr)GCHandle.Alloc((object)null)).ToPointer();
		return slot;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeNativeHandleSlot(NativeHandleSlot* slot)
	{
		// The slot is zeroed after Free so it no longer refers to the released handle.
		IntPtr intPtr = new IntPtr(*(int*)slot);
		GCHandle gchandle = (GCHandle)intPtr;
		gchandle.Free();
		*(int*)slot = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static NativeHandleSlot* SetNativeHandleTarget(NativeHandleSlot* slot, string text)
	{
		IntPtr intPtr = new IntPtr(*(int*)slot);
		GCHandle gchandle = (GCHandle)intPtr;
		// Only the target changes; the handle value in the slot stays the same, so successive
		// stage messages reuse one handle.
		gchandle.Target = text;
		return slot;
	}

	internal unsafe static string GetNativeHandleTarget(NativeHandleSlot* slot)
	{
		IntPtr intPtr = new IntPtr(*(int*)slot);
		GCHandle gchandle = (GCHandle)intPtr;
		// The cast expects the target to be a string or null, which is what SetNativeHandleTarget
		// stores. A slot whose target was never set returns null.
		return (string)gchandle.Target;
	}

	internal unsafe static void RegisterAppDomainAtexit()
	{
		Module1._atexit_m_appdomain((delegate*<void>)(&Module1.ccj));
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAtexitInitialized()
	{
		// cce is called only when ccf reports false, and ccf is asked again so the return value
		// reflects the state after the attempt.
		if (!Module1.ccf())
		{
			Module1.cce();
		}
		return Module1.ccf();
	}

	[DebuggerStepThrough]
	internal unsafe static void SetManagedValue(ManagedValueSlot* slot, object value)
	{
		*(int*)slot = 0;
		// The slot is zeroed first so ccr starts from an empty slot rather than from whatever
		// bytes it held.
		Module1.ccr((ManagedValueSlot*)slot, value);
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetManagedValue(ManagedValueSlot* slot)
	{
		uint num = (uint)(*(int*)slot);
		// A zero slot means no handle and gives null; otherwise the handle's target is returned as
		// a boxed value type.
		if (num != 0u)
		{
			IntPtr intPtr = new IntPtr(num);
			return (ValueType)GCHandle.FromIntPtr(intPtr).Target;
		}
		return null;
	}

	internal unsafe static ATL.CHandle* AssignCHandle(ATL.CHandle* @this, ATL.CHandle* oldOwner)
	{
		*(int*)@this = 0;
		// Moves ownership: TakeCHandleValue reads oldOwner's value and zeroes it, so afterwards
		// only @this holds the handle. Whatever value @this held before is overwritten.
		Module1.SetCHandleValue((ATL.CHandle*)@this, Module1.TakeCHandleValue((ATL.CHandle*)oldOwner));
		return (ATL.CHandle*)@this;
	}

	internal unsafe static void SetCHandleValue(ATL.CHandle* @this, void* ownHandle)
	{
		*(int*)@this = (int)ownHandle;
	}

	internal unsafe static void* TakeCHandleValue(ATL.CHandle* @this)
	{
		void* result;
		try
		{
			// The zeroing sits in a finally, so the source is cleared even when the read throws.
			result = (void*)*(int*)@this;
		}
		finally
		{
			*(int*)@this = 0;
		}
		return result;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* ReleaseFactoriesRef(ATL.CAtlReleaseManagedClassFactories* @this)
	{
		return (ATL.CAtlReleaseManagedClassFactories*)@this;
	}

	internal unsafe static ATL.CRegKey* AssignRegKey(ATL.CRegKey* @this, ATL.CRegKey* key)
	{
		*(int*)@this = 0;
		// Same move as AssignCHandle: the registry key handle is taken from key, which is left at
		// zero, and stored in @this.
		Module1.SetRegKeyHandle((ATL.CRegKey*)@this, Module1.TakeRegKeyHandle((ATL.CRegKey*)key));
		return (ATL.CRegKey*)@this;
	}

	internal unsafe static HKEY__* TakeRegKeyHandle(ATL.CRegKey* @this)
	{
		HKEY__* result;
		try
		{
			result = (HKEY__*)*(int*)@this;
		}
		finally
		{
			*(int*)@this = 0;
		}
		return result;
	}

	internal unsafe static void SetRegKeyHandle(ATL.CRegKey* @this, HKEY__* hKey)
	{
		*(int*)@this = (int)hKey;
	}

	/// <summary>
	/// Copies the two 4-byte fields one at a time. The Size, PointF and Point helpers below follow
	/// the same pattern with ints or floats.
	/// </summary>
	internal unsafe static Gdiplus.SizeF* AssignSizeF(Gdiplus.SizeF* @this, Gdiplus.SizeF* size)
	{
		*(float*)@this = *(float*)size;
		*(float*)((IntPtr)@this + 4) = *(float*)((IntPtr)size + 4);
		return (Gdiplus.SizeF*)@this;
	}

	internal unsafe static Gdiplus.Size* AssignSize(Gdiplus.Size* @this, Gdiplus.Size* size)
	{
		*(int*)@this = *(int*)size;
		*(int*)((IntPtr)@this + 4) = *(int*)((IntPtr)size + 4);
		return (Gdiplus.Size*)@this;
	}

	internal unsafe static Gdiplus.PointF* AssignPointF(Gdiplus.PointF* @this, Gdiplus.PointF* point)
	{
		*(float*)@this = *(float*)point;
		*(float*)((IntPtr)@this + 4) = *(float*)((IntPtr)point + 4);
		return (Gdiplus.PointF*)@this;
	}

	internal unsafe static Gdiplus.Point* AssignPoint(Gdiplus.Point* @this, Gdiplus.Point* point)
	{
		*(int*)@this = *(int*)point;
		*(int*)((IntPtr)@this + 4) = *(int*)((IntPtr)point + 4);
		return (Gdiplus.Point*)@this;
	}

	/// <summary>
	/// Makes a clone rather than sharing the source. The native pointer field is zeroed,
	/// GdipCloneStringFormat writes the clone's pointer into it, and the returned status is kept in
	/// the field 4 bytes in.
	/// </summary>
	internal unsafe static Gdiplus.StringFormat* AssignStringFormat(Gdiplus.StringFormat* @this, Gdiplus.StringFormat* source)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = (int)Module1.GdipCloneStringFormat((Gdiplus.GpStringFormat*)*(int*)source, (Gdiplus.GpStringFormat**)@this);
		return (Gdiplus.StringFormat*)@this;
	}

	internal unsafe static void SetGraphicsPathHandle(Gdiplus.GraphicsPath* @this, Gdiplus.GpPath* nativePath)
	{
		*(int*)@this = (int)nativePath;
	}

	internal unsafe static Gdiplus.Status SetGraphicsPathStatus(Gdiplus.GraphicsPath* @this, Gdiplus.Status status)
	{
		Gdiplus.Status result;
		// Only a non-Ok status is written, so an earlier error stays recorded after later
		// successful calls. The given status is returned in both branches.
		if (status != Gdiplus.Status.Ok)
		{
			*(int*)((IntPtr)@this + 4) = (int)status;
			result = status;
		}
		else
		{
			result = status;
		}
		return result;
	}

	internal unsafe static CFloodAnalyzeInfo* InitFloodAnalyzeInfo(CFloodAnalyzeInfo* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		*(double*)((IntPtr)@this + 24) = 0.0;
		*(double*)((IntPtr)@this + 16) = 0.0;
		*(double*)((IntPtr)@this + 8) = 0.0;
		*(double*)((IntPtr)@this + 32) = 1.0;
		*(double*)((IntPtr)@this + 40) = 0.5;
		*(int*)((IntPtr)@this + 48) = 255;
		*(int*)((IntPtr)@this + 52) = 0;
		return (CFloodAnalyzeInfo*)@this;
	}

	/// <summary>
	/// Bytes 4–7 and 40–47 are not written; they lie between int fields and the next 8-aligned
	/// double. Every other field gets its starting value, including 255 and 886 in the two ints at
	/// 32 and 36.
	/// </summary>
	internal unsafe static CCutFillInfo* InitCutFillInfo(CCutFillInfo* @this)
	{
		*(int*)@this = 0;
		*(double*)((IntPtr)@this + 8) = 0.0;
		*(double*)((IntPtr)@this + 24) = 0.0;
		*(double*)((IntPtr)@this + 16) = 0.0;
		*(int*)((IntPtr)@this + 32) = 255;
		*(int*)((IntPtr)@this + 36) = 886;
		*(double*)((IntPtr)@this + 48) = 0.0;
		*(double*)((IntPtr)@this + 56) = 0.0;
		*(double*)((IntPtr)@this + 64) = 0.0;
		return (CCutFillInfo*)@this;
	}

	internal unsafe static CViewShedInfo* InitViewShedInfo(CViewShedInfo* @this)
	{
		*(int*)((IntPtr)@this + 4) = 0;
		*(int*)@this = 0;
		return (CViewShedInfo*)@this;
	}

	internal unsafe static CBombInfo* InitBombInfo(CBombInfo* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 3;
		*(float*)((IntPtr)@this + 8) = 50f;
		*(int*)((IntPtr)@this + 12) = 30;
		*(float*)((IntPtr)@this + 16) = 0.75f;
		return (CBombInfo*)@this;
	}

	internal unsafe static CModelEditInfo* InitModelEditInfo(CModelEditInfo* @this)
	{
		*(int*)((IntPtr)@this + 4) = 3;
		*(int*)@this = 3;
		return (CModelEditInfo*)@this;
	}

	internal unsafe static CMeasureType* InitMeasureType(CMeasureType* @this)
	{
		*(int*)@this = 0;
		return (CMeasureType*)@this;
	}

	internal unsafe static CSurfaceAreaType* InitSurfaceAreaType(CSurfaceAreaType* @this)
	{
		*(int*)@this = 0;
		return (CSurfaceAreaType*)@this;
	}

	internal unsafe static CSurfaceAreaInfo* InitSurfaceAreaInfo(CSurfaceAreaInfo* @this)
	{
		*(double*)((IntPtr)@this + 8) = 0.0;
		*(double*)@this = 0.0;
		return (CSurfaceAreaInfo*)@this;
	}

	internal unsafe static CTerSectInfo* InitTerSectInfo(CTerSectInfo* @this)
	{
		*(int*)((IntPtr)@this + 32) = 255;
		*(int*)((IntPtr)@this + 28) = 255;
		*(int*)@this = 255;
		*(double*)((IntPtr)@this + 8) = 10.0;
		*(int*)((IntPtr)@this + 16) = 1;
		*(int*)((IntPtr)@this + 20) = 0;
		*(int*)((IntPtr)@this + 24) = 150;
		return (CTerSectInfo*)@this;
	}

	internal unsafe static CSunLightInfo* InitSunLightInfo(CSunLightInfo* @this)
	{
		*(int*)@this = -480;
		// GetLocalTime fills the 16-byte SYSTEMTIME at offsets 4 to 19, so the info starts at the
		// current local time. The bytes at 20 and 21 follow it directly.
		Module1.GetLocalTime((_SYSTEMTIME*)((IntPtr)@this + 4));
		*(sbyte*)((IntPtr)@this + 20) = 0;
		*(sbyte*)((IntPtr)@this + 21) = 0;
		*(double*)((IntPtr)@this + 24) = 30.0;
		*(double*)((IntPtr)@this + 32) = 30.0;
		return (CSunLightInfo*)@this;
	}

	internal unsafe static CPointQueryInfo* InitPointQueryInfo(CPointQueryInfo* @this)
	{
		*(double*)((IntPtr)@this + 16) = 0.0;
		*(double*)((IntPtr)@this + 8) = 0.0;
		*(double*)@this = 0.0;
		*(double*)((IntPtr)@this + 40) = 0.0;
		*(double*)((IntPtr)@this + 32) = 0.0;
		*(double*)((IntPtr)@this + 24) = 0.0;
		*(double*)((IntPtr)@this + 48) = 0.0;
		*(double*)((IntPtr)@this + 56) = 0.0;
		return (CPointQueryInfo*)@this;
	}

	/// <summary>
	/// Only the int at offset 48 is set; the first 48 bytes keep whatever the memory held.
	/// </summary>
	internal unsafe static CVisibleInfo* InitVisibleInfo(CVisibleInfo* @this)
	{
		*(int*)((IntPtr)@this + 48) = 0;
		return (CVisibleInfo*)@this;
	}

	internal unsafe static G3D_Quat* AssignQuat(G3D_Quat* @this, G3D_Quat* quat)
	{
		*(float*)@this = *(float*)quat;
		*(float*)((IntPtr)@this + 4) = *(float*)((IntPtr)quat + 4);
		*(float*)((IntPtr)@this + 8) = *(float*)((IntPtr)quat + 8);
		*(float*)((IntPtr)@this + 12) = *(float*)((IntPtr)quat + 12);
		return (G3D_Quat*)@this;
	}

	/// <summary>
	/// Makes an inverted box: the first three floats start at float.MaxValue and the next three at
	/// -float.MaxValue. Any real coordinate is therefore smaller than the first group and larger
	/// than the second.
	/// </summary>
	internal unsafe static SCENE_3DBOX* InitBox3D(SCENE_3DBOX* @this)
	{
		*(float*)((IntPtr)@this + 8) = 3.40282347E+38f;
		*(float*)((IntPtr)@this + 4) = 3.40282347E+38f;
		*(float*)@this = 3.40282347E+38f;
		*(float*)((IntPtr)@this + 20) = -3.40282347E+38f;
		*(float*)((IntPtr)@this + 16) = -3.40282347E+38f;
		*(float*)((IntPtr)@this + 12) = -3.40282347E+38f;
		return (SCENE_3DBOX*)@this;
	}

	internal unsafe static G_TEXCOORD* AssignTexCoord(G_TEXCOORD* @this, G_TEXCOORD* texcoord)
	{
		*(float*)@this = *(float*)texcoord;
		*(float*)((IntPtr)@this + 4) = *(float*)((IntPtr)texcoord + 4);
		return (G_TEXCOORD*)@this;
	}

	internal unsafe static G_DTEXCOORD* AssignDTexCoord(G_DTEXCOORD* @this, G_DTEXCOORD* texcoord)
	{
		*(double*)@this = *(double*)texcoord;
		*(double*)((IntPtr)@this + 8) = *(double*)((IntPtr)texcoord + 8);
		return (G_DTEXCOORD*)@this;
	}

	/// <summary>
	/// Returns null whatever node is passed; the node's actual kind is not examined. The other To*
	/// helpers behave the same way.
	/// </summary>
	internal unsafe static TiXmlDocument* ToXmlDocument(TiXmlNode* @this)
	{
		TiXmlDocument* result = null;
		return result;
	}

	internal unsafe static TiXmlElement* ToXmlElement(TiXmlNode* @this)
	{
		TiXmlElement* result = null;
		return result;
	}

	internal unsafe static TiXmlComment* ToXmlComment(TiXmlNode* @this)
	{
		TiXmlComment* result = null;
		return result;
	}

	internal unsafe static TiXmlUnknown* ToXmlUnknown(TiXmlNode* @this)
	{
		TiXmlUnknown* result = null;
		return result;
	}

	internal unsafe static TiXmlText* ToXmlText(TiXmlNode* @this)
	{
		TiXmlText* result = null;
		return result;
	}

	internal unsafe static TiXmlDeclaration* ToXmlDeclaration(TiXmlNode* @this)
	{
		TiXmlDeclaration* result = null;
		return result;
	}

	/// <summary>
	/// Like the To* helpers, each As* helper returns null for any node.
	/// </summary>
	internal unsafe static TiXmlDocument* AsXmlDocument(TiXmlNode* @this)
	{
		TiXmlDocument* result = null;
		return result;
	}

	internal unsafe static TiXmlElement* AsXmlElement(TiXmlNode* @this)
	{
		TiXmlElement* result = null;
		return result;
	}

	internal unsafe static TiXmlComment* AsXmlComment(TiXmlNode* @this)
	{
		TiXmlComment* result = null;
		return result;
	}

	internal unsafe static TiXmlUnknown* AsXmlUnknown(TiXmlNode* @this)
	{
		TiXmlUnknown* result = null;
		return result;
	}

	internal unsafe static TiXmlText* AsXmlText(TiXmlNode* @this)
	{
		TiXmlText* result = null;
		return result;
	}

	internal unsafe static TiXmlDeclaration* AsXmlDeclaration(TiXmlNode* @this)
	{
		TiXmlDeclaration* result = null;
		return result;
	}

	/// <summary>
	/// Returns its argument unchanged, as do the Copy variant and both TiXmlUnknown helpers below.
	/// </summary>
	internal unsafe static TiXmlText* IdentityXmlText(TiXmlText* @this)
	{
		TiXmlText* result = @this;
		return result;
	}

	internal unsafe static TiXmlText* IdentityXmlTextCopy(TiXmlText* @this)
	{
		TiXmlText* result = @this;
		return result;
	}

	internal unsafe static TiXmlUnknown* IdentityXmlUnknown(TiXmlUnknown* @this)
	{
		TiXmlUnknown* result = @this;
		return result;
	}

	internal unsafe static TiXmlUnknown* IdentityXmlUnknownCopy(TiXmlUnknown* @this)
	{
		TiXmlUnknown* result = @this;
		return result;
	}

	internal unsafe static TiXmlHandle* AssignXmlHandle(TiXmlHandle* @this, TiXmlHandle* @ref)
	{
		*(int*)@this = *(int*)@ref;
		return (TiXmlHandle*)@this;
	}

	/// <summary>
	/// Clears all thirteen pointer slots at offsets 0 to 48, so any slot that
	/// SetToolCallbackPointer never fills stays null.
	/// </summary>
	internal unsafe static ToolCallbackNative* InitToolCallback(ToolCallbackNative* @this)
	{
		*(int*)@this = 0;
		*(int*)((IntPtr)@this + 4) = 0;
		*(int*)((IntPtr)@this + 8) = 0;
		*(int*)((IntPtr)@this + 12) = 0;
		*(int*)((IntPtr)@this + 16) = 0;
		*(int*)((IntPtr)@this + 20) = 0;
		*(int*)((IntPtr)@this + 24) = 0;
		*(int*)((IntPtr)@this + 28) = 0;
		*(int*)((IntPtr)@this + 36) = 0;
		*(int*)((IntPtr)@this + 32) = 0;
		*(int*)((IntPtr)@this + 44) = 0;
		*(int*)((IntPtr)@this + 40) = 0;
		*(int*)((IntPtr)@this + 48) = 0;
		return (ToolCallbackNative*)@this;
	}

	internal unsafe static void FinalizeToolCallback(ToolCallbackNative* @this)
	{
	}

	internal unsafe static void SetToolCallbackPointer(ToolCallbackNative* @this, short type, void* funPtr)
	{
		// type maps to a slot as follows: 1→0, 2→4 up to 7→24, then 9→28 through 14→48. Type 8 and
		// any value outside 1–14 write nothing. For example, type 10 gives num 9, the switch sees
		// 8, and the pointer is stored at offset 32.
		int num = (int)type;
		num--;
		if (num == 0)
		{
			*(int*)@this = (int)funPtr;
			return;
		}
		switch (num - 1)
		{
		case 0:
			*(int*)((IntPtr)@this + 4) = (int)funPtr;
			return;
		case 1:
			*(int*)((IntPtr)@this + 8) = (int)funPtr;
			return;
		case 2:
			*(int*)((IntPtr)@this + 12) = (int)funPtr;
			return;
		case 3:
			*(int*)((IntPtr)@this + 16) = (int)funPtr;
			return;
		case 4:
			*(int*)((IntPtr)@this + 20) = (int)funPtr;
			return;
		case 5:
			*(int*)((IntPtr)@this + 24) = (int)funPtr;
			return;
		case 6:
			break;
		case 7:
			*(int*)((IntPtr)@this + 28) = (int)funPtr;
			return;
		case 8:
			*(int*)((IntPtr)@this + 32) = (int)funPtr;
			return;
		case 9:
			*(int*)((IntPtr)@this + 36) = (int)funPtr;
			return;
		case 10:
			*(int*)((IntPtr)@this + 40) = (int)funPtr;
			return;
		case 11:
			*(int*)((IntPtr)@this + 44) = (int)funPtr;
			return;
		case 12:
			*(int*)((IntPtr)@this + 48) = (int)funPtr;
			break;
		default:
			return;
		}
	}

	internal unsafe static G3D.Vector4* TransformVector4(G3D.Vector4* @this, G3D.Vector4* v, G3D.Matrix4* mat)
	{
		// Treats v as a row vector: result component j is v0·m0[j] + v1·m1[j] + v2·m2[j] +
		// v3·m3[j], where mi is the four floats at the pointer dvp returns for index i. Sums are
		// formed in double and rounded to float once, and the four results go to dvm with @this.
		// With the identity matrix, v = (1,2,3,1) comes back unchanged.
		Module1.dvm(@this, (float)((double)(*(float*)v) * (double)(*(float*)Module1.dvp(mat, 0u)) + (double)(*(float*)((IntPtr)v + 4)) * (double)(*(float*)Module1.dvp(mat, 1u)) + (double)(*(float*)((IntPtr)v + 8)) * (double)(*(float*)Module1.dvp(mat, 2u)) + (double)(*(float*)((IntPtr)v + 12)) * (double)(*(float*)Module1.dvp(mat, 3u))), (float)((double)(*(float*)v) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 0u) + 4)) + (double)(*(float*)((IntPtr)v + 4)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 1u) + 4)) + (double)(*(float*)((IntPtr)v + 8)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 2u) + 4)) + (double)(*(float*)((IntPtr)v + 12)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 3u) + 4))), (float)((double)(*(float*)v) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 0u) + 8)) + (double)(*(float*)((IntPtr)v + 4)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 1u) + 8)) + (double)(*(float*)((IntPtr)v + 8)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 2u) + 8)) + (double)(*(float*)((IntPtr)v + 12)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 3u) + 8))), (float)((double)(*(float*)v) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 0u) + 12)) + (double)(*(float*)((IntPtr)v + 4)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 1u) + 12)) + (double)(*(float*)((IntPtr)v + 8)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 2u) + 12)) + (double)(*(float*)((IntPtr)v + 12)) * (double)(*(float*)((IntPtr)Module1.dvp(mat, 3u) + 12))));
		G3D.Vector4* result = (G3D.Vector4*)@this;
		return result;
	}

	internal unsafe static void* DisposeToolCallback(ToolCallbackNative* @this, uint __flags)
	{
		Module1.FinalizeToolCallback((ToolCallbackNative*)@this);
		// Bit 0 of __flags decides whether the memory is freed with delete. The same address is
		// returned in both cases.
		if ((__flags & 1u) != 0u)
		{
			Module1.delete((void*)@this);
		}
		void* result = (void*)@this;
		return result;
	}

	internal unsafe static double CalcDist(D_3DOT* p1, D_3DOT* p2)
	{
		// Euclidean distance over the three doubles at offsets 0, 8 and 16; for example, (0,0,0)
		// to (3,4,0) gives 5.
		return Math.Sqrt(Math.Pow(*(double*)p1 - *(double*)p2, 2.0) + Math.Pow(*(double*)((IntPtr)p1 + 8) - *(double*)((IntPtr)p2 + 8), 2.0) + Math.Pow(*(double*)((IntPtr)p1 + 16) - *(double*)((IntPtr)p2 + 16), 2.0));
	}

	/// <summary>
	/// Returns -1 for a null line, for a line with fewer than two points, or for a failed
	/// allocation, and 1 when the point lies on no segment. Otherwise it returns dxz's result,
	/// replaced by the inserted point's index when that result is positive.
	/// </summary>
	internal unsafe static int LineAddPoint(CAnyLine* pAnyLine, D_3DOT* d3dot)
	{
		int result;
		if (pAnyLine == null)
		{
			result = -1;
		}
		else
		{
			void* ptr = null;
			void* ptr2 = null;
			int num = 0;
			int num2 = 0;
			// dyb supplies the point count and dya the point buffer, which is read as consecutive
			// 24-byte points.
			num = Module1.dyb((CVarLine*)((IntPtr)pAnyLine + 8));
			ptr = Module1.dya((CVarLine*)((IntPtr)pAnyLine + 8));
			if (ptr == null || num < 2)
			{
				result = -1;
			}
			else
			{
				for (int i = 0; i < num - 1; i++)
				{
					double num4 = Module1.CalcDist(d3dot, (D_3DOT*)((IntPtr)ptr + i * 24));
					double num5 = Module1.CalcDist(d3dot, (D_3DOT*)((IntPtr)ptr + i * 24 + 24));
					double num6 = Module1.CalcDist((D_3DOT*)((IntPtr)ptr + i * 24), (D_3DOT*)((IntPtr)ptr + i * 24 + 24));
					// Triangle test: the point is on segment i when its distances to both ends add
					// up to the segment length within 0.01. With ends (0,0,0) and (10,0,0), the
					// point (4,0,0) gives 4 + 6 − 10 = 0 and is inserted, while (4,3,0) gives
					// about 1.71 and is not. Only the first matching segment is used.
					if (Math.Abs(num4 + num5 - num6) < 0.01)
					{
						uint num7 = (uint)(num + 1);
						uint num8;
						// 178956970 is uint.MaxValue / 24 rounded down, the largest count whose
						// byte size fits in a uint. Beyond it, the request becomes uint.MaxValue
						// instead of wrapping.
						if (num7 <= 178956970u)
						{
							num8 = num7 * 24u;
						}
						else
						{
							num8 = 4294967295u;
						}
						ptr2 = Module1.dyg(num8);
						if (ptr2 == null)
						{
							result = -1;
						}
						else
						{
							// The new buffer holds points 0..i, then the new point, then points
							// i+1..num-1. For example, inserting on segment 1 of a 4-point line
							// copies two points, then the new one, then the remaining two, for
							// five in all.
							Module1.memcpy(ptr2, ptr, (uint)((i + 1) * 24));
							Module1.memcpy((void*)((IntPtr)ptr2 + i * 24 + 24), (void*)d3dot, 24u);
							Module1.memcpy((void*)((IntPtr)ptr2 + i * 24 + 48), (void*)((IntPtr)ptr + i * 24 + 24), (uint)((num - i - 1) * 24));
							// The rebuilt points are handed to the line through dxz, and the
							// temporary buffer is then released with dyh. A positive dxz result
							// becomes i + 1, the new point's index.
							num2 = Module1.dxz((CVarLine*)((IntPtr)pAnyLine + 8), ptr2, num + 1, 3, 0);
							if (num2 > 0)
							{
								num2 = i + 1;
							}
							Module1.dyh(ptr2);
							result = num2;
						}
						return result;
					}
				}
				result = 1;
			}
		}
		return result;
	}

	/// <summary>
	/// Joins the second line onto the first at whichever pair of endpoints is closest and writes
	/// the merged points back into the first line only. It returns 0 for a null argument, -1 when
	/// either line has fewer than two points, and 1 otherwise.
	/// </summary>
	internal unsafe static int LinkLine(CAnyLine* pAnyLine1, CAnyLine* pAnyLine2)
	{
		int result;
		if (pAnyLine1 == null || pAnyLine2 == null)
		{
			result = 0;
		}
		else
		{
			void* ptr = null;
			void* ptr2 = null;
			void* ptr3 = null;
			int num = 0;
			int num2 = 0;
			num = Module1.dyb((CVarLine*)((IntPtr)pAnyLine1 + 8));
			ptr = Module1.dya((CVarLine*)((IntPtr)pAnyLine1 + 8));
			if (ptr == null || num < 2)
			{
				result = -1;
			}
			else
			{
				num2 = Module1.dyb((CVarLine*)((IntPtr)pAnyLine2 + 8));
				ptr2 = Module1.dya((CVarLine*)((IntPtr)pAnyLine2 + 8));
				if (ptr2 == null || num2 < 2)
				{
					result = -1;
				}
				else
				{
					double startToStart = Module1.CalcDist((D_3DOT*)ptr, (D_3DOT*)ptr2);
					double startToEnd = Module1.CalcDist((D_3DOT*)ptr, (D_3DOT*)((IntPtr)ptr2 + (num2 - 1) * 24));
					double endToStart = Module1.CalcDist((D_3DOT*)((IntPtr)ptr + (num - 1) * 24), (D_3DOT*)ptr2);
					double endToEnd = Module1.CalcDist((D_3DOT*)((IntPtr)ptr + (num - 1) * 24), (D_3DOT*)((IntPtr)ptr2 + (num2 - 1) * 24));
					double minDist = startToStart;
					bool flag = true;
					bool flag2 = true;
					if (minDist > startToEnd)
					{
						minDist = startToEnd;
						flag = true;
						flag2 = false;
					}
					if (minDist > endToStart)
					{
						minDist = endToStart;
						flag = false;
						flag2 = true;
					}
					if (minDist > endToEnd)
					{
						minDist = endToEnd;
						flag = false;
						flag2 = false;
					}
					// Same overflow guard as LineAddPoint: counts above uint.MaxValue / 24 request
					// uint.MaxValue bytes.
					uint num7 = (uint)(num + num2);
					uint num8;
					if (num7 <= 178956970u)
					{
						num8 = num7 * 24u;
					}
					else
					{
						num8 = 4294967295u;
					}
					ptr3 = Module1.dyg(num8);
					int i;
					if (flag)
					{
						for (i = 0; i < num2; i++)
						{
							if (flag2)
							{
								Module1.memcpy((void*)((IntPtr)ptr3 + i * 24), (void*)((IntPtr)ptr2 + (num2 - i - 1) * 24), 24u);
							}
							else
							{
								Module1.memcpy((void*)((IntPtr)ptr3 + i * 24), (void*)((IntPtr)ptr2 + i * 24), 24u);
							}
						}
						Module1.memcpy((void*)((IntPtr)ptr3 + num2 * 24), ptr, (uint)(num * 24));
					}
					else
					{
						Module1.memcpy(ptr3, ptr, (uint)(num * 24));
						for (i = 0; i < num2; i++)
						{
							if (flag2)
							{
								Module1.memcpy((void*)((IntPtr)ptr3 + num * 24 + i * 24), (void*)((IntPtr)ptr2 + i * 24), 24u);
							}
							else
							{
								Module1.memcpy((void*)((IntPtr)ptr3 + num * 24 + i * 24), (void*)((IntPtr)ptr2 + (num2 - i - 1) * 24), 24u);
							}
						}
					}
					int num9 = Module1.dxz((CVarLine*)((IntPtr)pAnyLine1 + 8), ptr3, num + num2, 3, 0);
					Module1.dyh(ptr3);
					result = 1;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns -1 if either point is null, 1 when every coordinate differs by less than 1e-6, and 0
	/// otherwise. The test is per axis, not on distance: differences of 9e-7 on all three axes
	/// still count as the same, although the distance is about 1.56e-6.
	/// </summary>
	internal unsafe static int IsSame3DDot(D_3DOT* p1, D_3DOT* p2)
	{
		int result;
		if (p1 != null && p2 != null)
		{
			if (Math.Abs(*(double*)p1 - *(double*)p2) < 1E-06 && Math.Abs(*(double*)((IntPtr)p1 + 8) - *(double*)((IntPtr)p2 + 8)) < 1E-06 && Math.Abs(*(double*)((IntPtr)p1 + 16) - *(double*)((IntPtr)p2 + 16)) < 1E-06)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
		}
		else
		{
			result = -1;
		}
		return result;
	}
}
