internal partial class Module1 {
    /// <summary>
    /// Returns false only when the stored reason is 4294967295 (uint.MaxValue, all 32 bits set).
    /// Every other value, including 0 and 1, yields true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasDllMainReason() {
        if (__native_dllmain_reason == 4294967295) {
            return false;
        } else {
            return true;
        }
    }
    /// <summary>
    /// True only for reason 1. When the reason still holds 4294967295, both this check and
    /// IsDllMainProcessDetach return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach() {
        if (__native_dllmain_reason == 1) {
            return true;
        } else {
            return false;
        }
    }
    /// <summary>
    /// True only for reason 0, so a maintainer must not read a false result here as meaning attach.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach() {
        if (__native_dllmain_reason == 0) {
            return true;
        } else {
            return false;
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasVcclritReason() {
        if (__native_vcclrit_reason == 4294967295) {
            return false;
        } else {
            return true;
        }
    }
    /// <summary>
    /// Returns false in exactly one case: the DllMain reason is 0 or 1 and the vcclrit reason is
    /// still 4294967295. For example, dllmain=1 with vcclrit=4294967295 gives false. Dllmain=1 with
    /// vcclrit=0 gives true from the second check, and dllmain=2 gives true from the third.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNeitherAttachNorDetach() {
        if (__native_dllmain_reason == 4294967295) {
            return true;
        }
        if (__native_vcclrit_reason != 4294967295) {
            return true;
        }
        if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The cookie is not read, and the result is the constant 0. KeepAlive only receives a boxed
    /// constant.
    /// </summary>
    internal unsafe static int AppDomainExitHandler(void* cookie) {
        System.GC.KeepAlive(2147483647);
        return 0;
    }
    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this is true either when running in the default
    /// domain before per-process init, or when the native DLL is loaded with native init not done
    /// and the startup state still __uninitialized.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsStartupCleanup() {
        if (IsDefaultDomain() && !initializedPerProcess || IsNativeDllLoaded() && !initializedNative && __native_startup_state == __enative_startup_state.__uninitialized) {
            return true;
        } else {
            return false;
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsRunning() {
        return running;
    }
    /// <summary>
    /// OnAppDomainUnload runs its body only when exitCount is nonzero. Setting it to 0 therefore
    /// makes later unload events skip the exit callback and cleanup.
    /// </summary>
    internal static void ResetExitCount() {
        exitCount = 0;
    }
    /// <summary>
    /// Clearing this flag lets the next unload event win the Interlocked.Exchange in
    /// OnAppDomainUnload and run the exit path again.
    /// </summary>
    internal static void ResetExitOnceFlag() {
        exitOnceFlag = 0;
    }
    internal static void ClearPendingFlag() {
        pendingFlag = false;
    }
    /// <summary>
    /// These four resetters each return one progress state to NONE independently. Calling one does
    /// not touch the others.
    /// </summary>
    internal static void ResetStateP() {
        stateP = CrtImplementationDetails.Progress.State.NONE;
    }
    internal static void ResetStateL() {
        stateL = CrtImplementationDetails.Progress.State.NONE;
    }
    internal static void ResetStateT() {
        stateT = CrtImplementationDetails.Progress.State.NONE;
    }
    internal static void ResetStateG() {
        stateG = CrtImplementationDetails.Progress.State.NONE;
    }
    internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* a) {
        // The slot must already hold a handle from AllocateHandleSlot. The message is stored
        // before the work so that, if InitializeDefaultDomainCore throws, InvokeWithExitGuard can
        // report this step's text through GetHandleMessage.
        SetHandleMessage((GcHandleSlot*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomainCore();
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* a) {
        // Same message-first pattern as InitializeDefaultAppDomain. After this, OnAppDomainUnload
        // is attached through RegisterUnloadHandler.
        SetHandleMessage((GcHandleSlot*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new System.EventHandler(OnAppDomainUnload));
    }
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }
    /// <summary>
    /// The cookie is not read. _cexit and the startup-state reset happen only when native init came
    /// from the static constructor. initializedNative is cleared afterwards in both cases, and the
    /// result is the constant 0.
    /// </summary>
    internal unsafe static int ProcessExitCallback(void* cookie) {
        _exit_callback();
        initializedPerProcess = false;
        if (initializedNativeFromCctor) {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            initializedNativeFromCctor = false;
        }
        initializedNative = false;
        return 0;
    }
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnAppDomainUnload(object source, System.EventArgs arguments) {
        // Interlocked.Exchange lets only the first caller that finds the flag at 0 proceed.
        // Repeated or concurrent unload events therefore run this body once until
        // ResetExitOnceFlag clears the flag.
        if (exitCount != 0 && System.Threading.Interlocked.Exchange(ref exitOnceFlag, 1) == 0) {
            // The decrement result is captured before the exit callback runs, so the cleanup
            // decision is fixed at this point. With liveDomainCount at 2, this unload leaves 1 and
            // skips cleanup; the one that takes it from 1 to 0 also calls CleanupDefaultDomain.
            var fFinalCleanupAppDomainLived = System.Threading.Interlocked.Decrement(ref liveDomainCount) == 0;
            _app_exit_callback();
            if (fFinalCleanupAppDomainLived) {
                CleanupDefaultDomain();
            }
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal unsafe static void ReleaseExitReference(CrtImplementationDetails.LanguageSupport* a, System.Exception innerException) {
        // This undoes the liveDomainCount increment taken in InvokeWithExitGuard when
        // initialization fails. It uses the same decrement-then-callback order as
        // OnAppDomainUnload, so the domain that reaches zero performs the default-domain cleanup.
        try {
            var lFinalCleanupAppDomainLived = System.Threading.Interlocked.Decrement(ref liveDomainCount) == 0;
            RunAppExitCallback();
            if (lFinalCleanupAppDomainLived) {
                CleanupDefaultDomain();
            }
        } catch (System.Exception e) {
            // A failure during cleanup is raised together with the original initialization failure
            // passed in as innerException, so both causes reach the caller.
            RaiseCleanupException(innerException, e);
        } catch {
            // The untyped catch covers thrown objects that do not derive from System.Exception. No
            // exception object is available there, so null is passed.
            RaiseCleanupException(innerException, null);
        }
    }
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void InvokeWithExitGuard(CrtImplementationDetails.LanguageSupport* a) {
        var fFinalCleanupAppDomainLived = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            // A generic message is stored first, so a failure before any more specific step stores
            // its own text still reports something. Later steps such as InitializeDefaultAppDomain
            // overwrite it.
            SetHandleMessage((GcHandleSlot*)a, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with work in finally runs the increment and the flag set as one unit
            // that a thread abort cannot split. The flag therefore tells the catch blocks exactly
            // whether a reference must be released.
            try {
            } finally {
                System.Threading.Interlocked.Increment(ref liveDomainCount);
                fFinalCleanupAppDomainLived = true;
            }
            InitializeCore(a);
        } catch (System.Exception e) {
            // The counter is released only if it was actually incremented. The module-load
            // exception then carries whichever message the slot held when the failure happened.
            if (fFinalCleanupAppDomainLived) {
                ReleaseExitReference(a, e);
            }
            RaiseModuleLoadException(GetHandleMessage((GcHandleSlot*)a), e);
        } catch {
            if (fFinalCleanupAppDomainLived) {
                ReleaseExitReference(a, null);
            }
            RaiseModuleLoadException(GetHandleMessage((GcHandleSlot*)a), null);
        }
    }
    /// <summary>
    /// The handle is written into the start of the same memory, and the pointer is returned
    /// unchanged so the call can be chained.
    /// </summary>
    internal unsafe static CrtImplementationDetails.LanguageSupport* AllocateHandleSlot(CrtImplementationDetails.LanguageSupport* a) {
        AllocGcHandle((GcHandleSlot*)a);
        return a;
    }
    internal unsafe static void FreeHandleSlot(CrtImplementationDetails.LanguageSupport* a) {
        FreeGcHandle((GcHandleSlot*)a);
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static GcHandleSlot* AllocGcHandle(GcHandleSlot* a) {
        // A Normal handle with no target is allocated. Its value is stored as a 32-bit int in the
        // first four bytes of the slot, and SetHandleMessage, GetHandleMessage and FreeGcHandle
        // all read it back from there, so this must run before any of them.
        var handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *((int*)a) = (int)handle;
        return a;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeGcHandle(GcHandleSlot* a) {
        // The handle value is rebuilt from the slot and freed, then the slot is zeroed. Afterwards
        // the slot no longer refers to a live handle and must be reallocated before reuse.
        var pHandle = new System.IntPtr(*((int*)a));
        var handle = (System.Runtime.InteropServices.GCHandle)pHandle;
        handle.Free();
        *((int*)a) = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static GcHandleSlot* SetHandleMessage(GcHandleSlot* a, string s) {
        // Replaces the handle's target, so the string stays reachable through the handle and the
        // previous message is dropped. The slot is returned for chaining.
        var pHandle = new System.IntPtr(*((int*)a));
        var handle = (System.Runtime.InteropServices.GCHandle)pHandle;
        handle.Target = s;
        return a;
    }
    internal unsafe static string GetHandleMessage(GcHandleSlot* a) {
        var pHandle = new System.IntPtr(*((int*)a));
        var handle = (System.Runtime.InteropServices.GCHandle)pHandle;
        // Returns null when no message has been set, because AllocGcHandle creates the handle with
        // a null target.
        return (string)handle.Target;
    }
    internal unsafe static void RegisterAppDomainExit() {
        // Passes the address of RunAppDomainExit as a managed function pointer, so that method is
        // queued on the app-domain exit list.
        _atexit_m_appdomain(&RunAppDomainExit);
    }
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool EnsureAtexitTable() {
        // Initialization is attempted only when the table is not ready. Readiness is then
        // re-checked, so a failed initialization makes this return false rather than true.
        if (!IsAtexitTableReady())
            InitializeAtexitTable();
        return IsAtexitTableReady();
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static int _initatexit_m() {
        // On success this allocates 128 bytes of unmanaged memory and stores its encoded address
        // as both begin and end, which marks an empty list, and records 32 as the list size. It
        // returns 1 on success and 0 when the table cannot be made ready.
        bool fSucceeded = EnsureAtexitTable() == true;
        int errnoCode = 0;
        if (fSucceeded) {
            var pageAddress = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            onExitBeginM = (delegate*<void>*)_encode_pointer(pageAddress.ToPointer());
            onExitEndM = onExitBeginM;
            exitListSizeM = 32;
            errnoCode = 1;
        }
        return errnoCode;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain() {
        // Unlike _initatexit_m, this returns 1 in both cases. When the table is not ready, the
        // three app-domain list fields keep whatever values they had.
        bool fSucceeded = EnsureAtexitTable() == true;
        if (fSucceeded) {
            var pageAddress = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(pageAddress.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void StoreObjectHandle(CrtImplementationDetails.ObjectHandleSlot* a, object value) {
        *((int*)a) = 0;
        AssignObjectHandle(a, value);
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static System.ValueType LoadObjectHandle(CrtImplementationDetails.ObjectHandleSlot* a) {
        // The slot is read as unsigned, and 0 means no handle, giving null. Otherwise the GCHandle
        // is rebuilt from the value and returned boxed, so callers must unbox it to GCHandle to
        // reach the target.
        var handle = (uint)(*((int*)a));
        if (handle != 0) {
            var pHandle = new System.IntPtr(handle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(pHandle);
        }
        return (System.ValueType)null;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
        // Uses the module that defines ThisModule, so method tokens resolve against this
        // assembly's metadata.
        return (typeof(CrtImplementationDetails.ThisModule)).Module.ModuleHandle;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        System.IntPtr funcPtr;
        System.RuntimeMethodHandle mh;
        mh = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken);
        funcPtr = mh.GetFunctionPointer();
        return (delegate*<void*>)(funcPtr.ToPointer());
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool SetCommonExtentPara(void* hSrcDS, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bIsSetPara, ref int lBegLine, ref int lBegCell, ref int lEndLine, ref int lEndCell) {
        int nXSize;
        int nYSize;
        if (hSrcDS == null)
            return false;
        nYSize = msRSGetRasterYSize(hSrcDS);
        nXSize = msRSGetRasterXSize(hSrcDS);
        // Example with 100 rows and 200 columns: lBegLine -5 becomes 0, lEndLine 150 becomes 100,
        // lBegCell 50 stays, and lEndCell 200 stays. When bIsSetPara is false, the full extent
        // 0..100 by 0..200 is written regardless of the input.
        if (bIsSetPara) {
            if (lBegLine < 0 || lBegLine > nYSize)
                lBegLine = 0;
            if (lBegCell < 0 || lBegCell > nXSize)
                lBegCell = 0;
            if (lEndLine < 0 || lEndLine > nYSize)
                lEndLine = nYSize;
            if (lEndCell < 0 || lEndCell > nXSize)
                lEndCell = nXSize;
        } else {
            lBegLine = 0;
            lBegCell = 0;
            lEndLine = nYSize;
            lEndCell = nXSize;
        }
        return true;
    }
    /// <summary>
    /// Copies the managed parameters into the native struct at fixed byte offsets, narrowing
    /// enum-like values to 16 bits. A null param returns at once and leaves the struct unchanged.
    /// </summary>
    internal unsafe static void gm_GetElpTransParam(RalteTec.GeoObjects.SpatialRef.ElpTransParam param, GElpTransParam* struParam) {
        if ((object)param == null)
            return;
        *((short*)((byte*)struParam + 140)) = (short)param.Angunit;
        *((double*)((byte*)struParam + 208)) = param.A2;
        *((double*)((byte*)struParam + 216)) = param.F2;
        *((double*)((byte*)struParam + 192)) = param.M;
        *((double*)((byte*)struParam + 200)) = param.S2;
        *((double*)((byte*)struParam + 144)) = param.Dx;
        *((double*)((byte*)struParam + 152)) = param.Dy;
        *((double*)((byte*)struParam + 160)) = param.Dz;
        *((double*)((byte*)struParam + 168)) = param.Wx;
        *((double*)((byte*)struParam + 176)) = param.Wy;
        *((double*)((byte*)struParam + 184)) = param.Wz;
        *((short*)((byte*)struParam + 128)) = (short)param.InCord;
        *((short*)((byte*)struParam + 130)) = (short)param.InUnit;
        *((short*)((byte*)struParam + 138)) = (short)param.Lenunit;
        *((short*)((byte*)struParam + 132)) = (short)param.OutCord;
        *((short*)((byte*)struParam + 134)) = (short)param.OutUnit;
        *((double*)((byte*)struParam + 224)) = param.Res1;
        *((double*)((byte*)struParam + 232)) = param.Res2;
        // Each string becomes a temporary ANSI buffer that this method owns and frees right after
        // copying. When conversion yields null, that field keeps its previous bytes.
        var strTmp = ManagedString2UnmanagedStringA(param.EquationX);
        if (strTmp != null) {
            // The equation fields at 240, 368 and 496 and the name at 0 are each written with at
            // most 128 bytes. strncpy pads shorter text with zero bytes up to that count.
            strncpy((sbyte*)((byte*)struParam + 240), strTmp, 128);
            free(strTmp);
        }
        strTmp = ManagedString2UnmanagedStringA(param.EquationY);
        if (strTmp != null) {
            strncpy((sbyte*)((byte*)struParam + 368), strTmp, 128);
            free(strTmp);
        }
        strTmp = ManagedString2UnmanagedStringA(param.EquationZ);
        if (strTmp != null) {
            strncpy((sbyte*)((byte*)struParam + 496), strTmp, 128);
            free(strTmp);
        }
        strTmp = ManagedString2UnmanagedStringA(param.TransName);
        if (strTmp != null) {
            strncpy((sbyte*)struParam, strTmp, 128);
            free(strTmp);
        }
        *((short*)((byte*)struParam + 136)) = (short)param.Type;
    }
    internal unsafe static void ResetGdbPathInfo(tagGDBPathInfo* a) {
        // Only the embedded part that begins at byte 300 is reset. Bytes 0 to 299 are not touched.
        ResetGdbPathExtra((GdbPathExtra*)((byte*)a + 300));
    }
    internal unsafe static int CopyRSImgLutInfo(void* pSrcDataset, void* pDstDataset) {
        int nRGBCnt;
        byte* lpbtR;
        byte* lpbtG;
        byte* lpbtB;
        int res;
        void* pLUT;
        // Returns -1 when either dataset is null or the source has no colour table. Otherwise it
        // returns the native read result, or the write result when the read returned 0. If an
        // allocation fails, res keeps its starting value 0.
        if (pSrcDataset == null || pDstDataset == null)
            return -1;
        res = 0;
        nRGBCnt = 0;
        lpbtR = null;
        lpbtG = null;
        lpbtB = null;
        pLUT = msRSGetDatasetColorTable(pSrcDataset);
        if (pLUT == null)
            return -1;
        nRGBCnt = msRSGetColorEntryCount(pLUT);
        // Three separate per-channel buffers of nRGBCnt bytes each are allocated. Each later one
        // is allocated only if the earlier ones succeeded, and the copy runs only when all three
        // exist.
        lpbtR = (byte*)malloc((uint)nRGBCnt);
        if (lpbtR != null) {
            lpbtG = (byte*)malloc((uint)nRGBCnt);
            if (lpbtG != null)
                lpbtB = (byte*)malloc((uint)nRGBCnt);
            if (lpbtG != null && lpbtB != null) {
                // The buffers are zeroed before the read, so entries the native call does not fill
                // are passed on as 0.
                memset((void*)lpbtR, 0, (uint)nRGBCnt);
                memset((void*)lpbtG, 0, (uint)nRGBCnt);
                memset((void*)lpbtB, 0, (uint)nRGBCnt);
                res = msGetLUTInfoByComImg(pSrcDataset, nRGBCnt, lpbtR, lpbtG, lpbtB);
                if (res == 0)
                    res = msSetLUTInfoByComImg(pDstDataset, nRGBCnt, lpbtR, lpbtG, lpbtB);
            }
        }
        // Each buffer that was obtained is freed whichever step stopped the copy. Null pointers
        // are skipped, so a partial allocation does not leak the earlier buffers.
        if (lpbtR != null)
            free((void*)lpbtR);
        lpbtR = null;
        if (lpbtG != null)
            free((void*)lpbtG);
        lpbtG = null;
        if (lpbtB != null)
            free((void*)lpbtB);
        lpbtB = null;
        return res;
    }
    internal unsafe static tagDCPATH_INFO* ResetDcPathInfo(tagDCPATH_INFO* a) {
        *((sbyte*)a) = 0;
        *((sbyte*)a + 32) = 0;
        *((sbyte*)a + 64) = 0;
        *((sbyte*)a + 96) = 0;
        *((sbyte*)a + 224) = 0;
        *((sbyte*)a + 352) = 0;
        *((short*)((byte*)(tagDCPATH_INFO*)a + 612)) = 0;
        *((short*)((byte*)(tagDCPATH_INFO*)a + 614)) = 0;
        return a;
    }
    internal static RAS_CELLTYPE MSRSDataType2RAS_CELLTYPE(MSRSDataType eDataType) {
        // The complex types (CInt16, CInt32, CFloat32, CFloat64) and any unlisted value leave the
        // initial (RAS_CELLTYPE)-1. Callers must test for -1 before use. For example, Float32 maps
        // to RCT_FLOAT, while CInt16 maps to -1.
        RAS_CELLTYPE CT = (RAS_CELLTYPE)(-1);
        switch (eDataType) {
            case MSRSDataType.MSDType_Byte:
                CT = RAS_CELLTYPE.RCT_UINT8;
                break;
            case MSRSDataType.MSDType_UInt16:
                CT = RAS_CELLTYPE.RCT_UINT16;
                break;
            case MSRSDataType.MSDType_SInt16:
                CT = RAS_CELLTYPE.RCT_INT16;
                break;
            case MSRSDataType.MSDType_UInt32:
                CT = RAS_CELLTYPE.RCT_UINT32;
                break;
            case MSRSDataType.MSDType_Int32:
                CT = RAS_CELLTYPE.RCT_INT32;
                break;
            case MSRSDataType.MSDType_Float32:
                CT = RAS_CELLTYPE.RCT_FLOAT;
                break;
            case MSRSDataType.MSDType_Float64:
                CT = RAS_CELLTYPE.RCT_DOUBLE;
                break;
            case MSRSDataType.MSDType_CInt16:
                break;
            case MSRSDataType.MSDType_CInt32:
                break;
            case MSRSDataType.MSDType_CFloat32:
                break;
            case MSRSDataType.MSDType_CFloat64:
                break;
            case MSRSDataType.MSDType_UInt4:
                CT = RAS_CELLTYPE.RCT_UINT4;
                break;
            case MSRSDataType.MSDType_UInt1:
                CT = RAS_CELLTYPE.RCT_UINT1;
                break;
        }
        return CT;
    }
    internal static MSRSDataType RAS_CELLTYPE2MSRSDataType(RAS_CELLTYPE cellType) {
        // This is not an exact inverse of MSRSDataType2RAS_CELLTYPE. RCT_UINT1 and RCT_UINT4 both
        // map to Byte, so RCT_UINT4 round-trips to RCT_UINT8. RCT_INT8 and unlisted types give -1.
        MSRSDataType eDataType = (MSRSDataType)(-1);
        switch (cellType) {
            case RAS_CELLTYPE.RCT_UINT8:
            case RAS_CELLTYPE.RCT_UINT1:
            case RAS_CELLTYPE.RCT_UINT4:
                eDataType = MSRSDataType.MSDType_Byte;
                break;
            case RAS_CELLTYPE.RCT_INT8:
                break;
            case RAS_CELLTYPE.RCT_UINT16:
                eDataType = MSRSDataType.MSDType_UInt16;
                break;
            case RAS_CELLTYPE.RCT_UINT32:
                eDataType = MSRSDataType.MSDType_UInt32;
                break;
            case RAS_CELLTYPE.RCT_INT16:
                eDataType = MSRSDataType.MSDType_SInt16;
                break;
            case RAS_CELLTYPE.RCT_INT32:
                eDataType = MSRSDataType.MSDType_Int32;
                break;
            case RAS_CELLTYPE.RCT_FLOAT:
                eDataType = MSRSDataType.MSDType_Float32;
                break;
            case RAS_CELLTYPE.RCT_DOUBLE:
                eDataType = MSRSDataType.MSDType_Float64;
                break;
        }
        return eDataType;
    }
    internal unsafe static tagContourParamStrcT* ResetContourParam(tagContourParamStrcT* a) {
        *((int*)a) = 0;
        *((short*)a + 2) = 0;
        *((double*)a + 1) = 0;
        *((double*)a + 2) = 0;
        *((int*)a + 6) = 0;
        *((short*)((byte*)(tagContourParamStrcT*)a + 32)) = 1;
        *((sbyte*)((byte*)(tagContourParamStrcT*)a + 34)) = 0;
        *((sbyte*)((byte*)(tagContourParamStrcT*)a + 35)) = 0;
        *((sbyte*)((byte*)(tagContourParamStrcT*)a + 36)) = 0;
        *((sbyte*)((byte*)(tagContourParamStrcT*)a + 37)) = 1;
        *((sbyte*)((byte*)(tagContourParamStrcT*)a + 38)) = 0;
        *((sbyte*)((byte*)(tagContourParamStrcT*)a + 39)) = 0;
        *((short*)((byte*)(tagContourParamStrcT*)a + 40)) = 1;
        *((short*)((byte*)(tagContourParamStrcT*)a + 42)) = 0;
        *((int*)((byte*)(tagContourParamStrcT*)a + 44)) = _CreateProjTransCls();
        *((int*)((byte*)(tagContourParamStrcT*)a + 48)) = 0;
        *((int*)((byte*)(tagContourParamStrcT*)a + 52)) = 0;
        return a;
    }
    internal unsafe static tagContourNoteParam* ResetContourNoteParam(tagContourNoteParam* a) {
        *((int*)((byte*)(tagContourNoteParam*)a + 16)) = 0;
        *((int*)((byte*)(tagContourNoteParam*)a + 12)) = 0;
        *((sbyte*)((byte*)(tagContourNoteParam*)a + 20)) = 0;
        *((sbyte*)((byte*)(tagContourNoteParam*)a + 29)) = 0;
        *((short*)((byte*)(tagContourNoteParam*)a + 38)) = 2;
        *((int*)((byte*)(tagContourNoteParam*)a + 40)) = 0;
        *((int*)((byte*)(tagContourNoteParam*)a + 44)) = 0;
        *((short*)((byte*)(tagContourNoteParam*)a + 48)) = 1;
        *((int*)((byte*)(tagContourNoteParam*)a + 52)) = 1;
        *((float*)((byte*)(tagContourNoteParam*)a + 68)) = 0.05f;
        *((float*)((byte*)(tagContourNoteParam*)a + 60)) = 90f;
        *((float*)((byte*)(tagContourNoteParam*)a + 64)) = 80f;
        *((int*)a) = 3;
        *((int*)((byte*)(tagContourNoteParam*)a + 4)) = 0;
        *((int*)((byte*)(tagContourNoteParam*)a + 8)) = 0;
        return a;
    }
    internal unsafe static tagZVelStrcT* ResetZVelParam(tagZVelStrcT* a) {
        // The two memsets together clear bytes 0 to 80. The defaults that follow sit at unaligned
        // offsets such as 7, 19, 35 and 39, so the layout has no padding there. Bytes 81 to 95 are
        // not cleared; only byte 96 is set beyond that range.
        memset((void*)a, 0, 43);
        memset((void*)((byte*)(tagZVelStrcT*)a + 43), 0, 38);
        *((float*)((byte*)(tagZVelStrcT*)a + 7)) = 0.5f;
        *((int*)((byte*)(tagZVelStrcT*)a + 19)) = 1;
        *((float*)((byte*)(tagZVelStrcT*)a + 35)) = 10f;
        *((float*)((byte*)(tagZVelStrcT*)a + 39)) = 10f;
        *((float*)((byte*)(tagZVelStrcT*)a + 76)) = 1f;
        *((sbyte*)((byte*)(tagZVelStrcT*)a + 49)) = 1;
        *((int*)((byte*)(tagZVelStrcT*)a + 72)) = 3;
        *((float*)((byte*)(tagZVelStrcT*)a + 60)) = 5f;
        *((float*)((byte*)(tagZVelStrcT*)a + 64)) = 5f;
        *((sbyte*)((byte*)(tagZVelStrcT*)a + 96)) = 0;
        return a;
    }
    internal unsafe static tagMeshingParamStrcT* ResetMeshingParam(tagMeshingParamStrcT* a) {
        // The embedded structs start at bytes 0, 80, 128 and 184. Each is first reset by its own
        // routine, with the offsets passed as byte pointers.
        ResetDemInfo((tagDemInfoStrcT*)a);
        ResetSearchDat((tagSearchDatStrcT*)((byte*)a + 80));
        ResetKringParam((tagKringParmStrcT*)((byte*)a + 128));
        ResetMBSplineParam((tagMBSplineParamStrcT*)((byte*)a + 184));
        *((double*)((byte*)a + 136)) = 0;
        *((double*)((byte*)a + 144)) = 0;
        *((double*)((byte*)a + 152)) = 0;
        *((double*)((byte*)a + 168)) = 1;
        *((double*)((byte*)a + 176)) = 0;
        *((double*)((byte*)a + 160)) = 0;
        *((short*)((byte*)a + 130)) = 0;
        *((short*)((byte*)a + 128)) = 1;
        *((double*)((byte*)a + 120)) = 0;
        *((double*)((byte*)a + 112)) = 1;
        *((double*)((byte*)a + 104)) = 0;
        *((short*)((byte*)a + 96)) = 2;
        *((double*)((byte*)a + 88)) = 0;
        *((short*)((byte*)a + 82)) = 24;
        *((short*)((byte*)a + 86)) = 1;
        *((short*)((byte*)a + 84)) = 5;
        *((short*)((byte*)a + 80)) = 2;
        *((int*)((byte*)a + 192)) = 0;
        *((short*)((byte*)a + 184)) = 4;
        *((short*)((byte*)a + 186)) = 8;
        *((short*)((byte*)a + 188)) = 8;
        *((int*)((byte*)a + 196)) = 0;
        *((int*)((byte*)a + 200)) = 0;
        // This clears the 56 bytes ResetDemInfo covers again in one pass. The writes at 56, 64 and
        // 72 extend the zeroed span through byte 75.
        memset((void*)a, 0, 56);
        *((double*)((byte*)a + 64)) = 0;
        *((double*)((byte*)a + 56)) = 0;
        *((int*)((byte*)a + 72)) = 0;
        return a;
    }
    internal unsafe static tagMBSplineParamStrcT* ResetMBSplineParam(tagMBSplineParamStrcT* a) {
        *((short*)a) = 4;
        *((short*)((byte*)a + 2)) = 8;
        *((short*)((byte*)a + 4)) = 8;
        *((int*)((byte*)a + 8)) = 0;
        *((int*)((byte*)a + 12)) = 0;
        *((int*)((byte*)a + 16)) = 0;
        return a;
    }
    internal unsafe static tagKringParmStrcT* ResetKringParam(tagKringParmStrcT* a) {
        *((short*)a) = 1;
        *((short*)((byte*)a + 2)) = 0;
        *((double*)((byte*)a + 8)) = 0;
        *((double*)((byte*)a + 16)) = 0;
        *((double*)((byte*)a + 24)) = 0;
        *((double*)((byte*)a + 40)) = 1;
        *((double*)((byte*)a + 48)) = 0;
        *((double*)((byte*)a + 32)) = 0;
        return a;
    }
    internal unsafe static tagSearchDatStrcT* ResetSearchDat(tagSearchDatStrcT* a) {
        *((short*)a) = 2;
        *((short*)((byte*)(tagSearchDatStrcT*)a + 2)) = 24;
        *((short*)((byte*)(tagSearchDatStrcT*)a + 6)) = 1;
        *((short*)((byte*)(tagSearchDatStrcT*)a + 4)) = 5;
        *((double*)((byte*)(tagSearchDatStrcT*)a + 8)) = 0;
        return a;
    }
    internal unsafe static tagDemInfoStrcT* ResetDemInfo(tagDemInfoStrcT* a) {
        *((int*)((byte*)(tagDemInfoStrcT*)a + 4)) = 0;
        *((int*)a) = 0;
        *((double*)((byte*)(tagDemInfoStrcT*)a + 16)) = 0;
        *((double*)((byte*)(tagDemInfoStrcT*)a + 8)) = 0;
        *((double*)((byte*)(tagDemInfoStrcT*)a + 32)) = 0;
        *((double*)((byte*)(tagDemInfoStrcT*)a + 24)) = 0;
        *((double*)((byte*)(tagDemInfoStrcT*)a + 48)) = 0;
        *((double*)((byte*)(tagDemInfoStrcT*)a + 40)) = 0;
        return a;
    }
    internal unsafe static tagViewLineParamStrcT* ResetViewLineParam(tagViewLineParamStrcT* a) {
        *((double*)a) = 0;
        *((double*)a + 1) = 0;
        *((double*)a + 2) = 0;
        *((double*)a + 3) = 0;
        return a;
    }
    internal unsafe static _ViewPntStrcT* ResetViewPoint(_ViewPntStrcT* a) {
        *((double*)((byte*)(_ViewPntStrcT*)a + 16)) = 0;
        *((double*)((byte*)(_ViewPntStrcT*)a + 24)) = 0;
        *((double*)((byte*)(_ViewPntStrcT*)a + 32)) = 0;
        *((double*)((byte*)(_ViewPntStrcT*)a + 40)) = 0;
        return a;
    }
    internal unsafe static tagTraceInfoStrcT* ResetTraceInfo(tagTraceInfoStrcT* a) {
        // Zeroes 256 bytes starting at byte 20, leaving bytes 0 to 19 unchanged.
        memset((void*)((byte*)(tagTraceInfoStrcT*)a + 20), 0, 256);
        return a;
    }
    internal unsafe static tagStatShapeParamStrcT* ResetStatShapeParam(tagStatShapeParamStrcT* a) {
        *((short*)a) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 8)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 16)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 24)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 32)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 40)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 48)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 56)) = 0;
        *((double*)((byte*)(tagStatShapeParamStrcT*)a + 64)) = 0;
        return a;
    }
    internal unsafe static SRasterFileInfo* ResetRasterFileInfo(SRasterFileInfo* a) {
        // The memset over bytes 264 to 623 runs after ResetRasDataInfo, so any nonzero defaults it
        // writes in that span end up zero. Bytes 0 to 260 and 624 to 883 are also cleared; 261 to
        // 263 are left as they were.
        ResetRasDataInfo((tagRasDataInfoStrcT*)((byte*)(SRasterFileInfo*)a + 264));
        *((sbyte*)a) = 0;
        memset((void*)((byte*)(SRasterFileInfo*)a + 1), 0, 260);
        memset((void*)((byte*)(SRasterFileInfo*)a + 264), 0, 360);
        memset((void*)((byte*)(SRasterFileInfo*)a + 624), 0, 260);
        return a;
    }
    internal unsafe static SOrthoImgInfo* ResetOrthoImgInfo(SOrthoImgInfo* a) {
        ResetRasterFileInfo((SRasterFileInfo*)a);
        *((double*)a + 114) = 0;
        *((double*)a + 113) = 0;
        *((double*)a + 112) = 0;
        *((double*)a + 111) = 0;
        *((double*)a + 116) = 1;
        *((double*)((byte*)(SOrthoImgInfo*)a + 920)) = 1;
        *((short*)a + 468) = 0;
        *((short*)a + 469) = 0;
        *((short*)a + 470) = 128;
        return a;
    }
    internal unsafe static SUnGeoImgInfo* ResetUnGeoImgInfo(SUnGeoImgInfo* a) {
        ResetRasterFileInfo((SRasterFileInfo*)a);
        // After the shared raster part, this clears bytes 886 to 1145. Short index 442 is byte
        // 884, doubles 144 to 149 cover bytes 1152 to 1199, short 600 is byte 1200, and int 366 at
        // byte 1464 is set to -1.
        memset((void*)((byte*)(SUnGeoImgInfo*)a + 886), 0, 260);
        *((short*)a + 442) = 0;
        *((double*)a + 144) = 13;
        *((double*)a + 145) = 1082;
        *((double*)a + 147) = 0;
        *((double*)a + 146) = 0;
        *((double*)a + 149) = 0;
        *((double*)a + 148) = 0;
        *((short*)a + 600) = 0;
        memset((void*)((byte*)(SUnGeoImgInfo*)a + 1202), 0, 260);
        *((int*)a + 366) = -1;
        return a;
    }
    internal unsafe static SCoordTransInfo* ResetCoordTransInfo(SCoordTransInfo* a) {
        // Clears bytes 0 to 1923 in pieces and 1928 to 1952. The four bytes from 1924 to 1927 are
        // not written.
        memset((void*)a, 0, 928);
        memset((void*)((byte*)(SCoordTransInfo*)a + 928), 0, 928);
        *((double*)((byte*)(SCoordTransInfo*)a + 1944)) = 0;
        *((double*)((byte*)(SCoordTransInfo*)a + 1936)) = 0;
        *((double*)((byte*)(SCoordTransInfo*)a + 1928)) = 0;
        *((double*)((byte*)(SCoordTransInfo*)a + 1856)) = 0;
        memset((void*)((byte*)(SCoordTransInfo*)a + 1864), 0, 56);
        *((int*)((byte*)(SCoordTransInfo*)a + 1920)) = 0;
        *((sbyte*)((byte*)(SCoordTransInfo*)a + 1952)) = 0;
        return a;
    }
    internal unsafe static void* DestroyRasterFileAux(tagGeneralRasterFileAux* a, uint b) {
        // The destructor always runs. Memory is released with delete only when bit 0 of b is set,
        // and the same address is returned either way, so after a delete it must not be
        // dereferenced.
        RasterFileAuxDestructor(a);
        if ((b & 1) != 0)
            delete((void*)a);
        void* result = (void*)a;
        return result;
    }
    internal unsafe static void DestroyStdEntry(std.StdEntry* a) {
        // The entry is reinterpreted as a list and released through ReleaseStdList, which calls
        // TidyStdList.
        ReleaseStdList((std.StdList*)a);
    }
    internal unsafe static void* DestroyStatisticQty(CBaseStatisticQty* a, uint b) {
        // Same destroy-then-optionally-delete pattern as DestroyRasterFileAux, controlled by bit 0
        // of b.
        StatisticQtyDestructor(a);
        if ((b & 1) != 0)
            delete((void*)a);
        void* result = (void*)a;
        return result;
    }
    internal unsafe static void* DestroyClipTool(CRasDataSetClipTool* a, uint b) {
        // Same pattern again: the destructor always runs, and bit 0 of b decides whether delete
        // follows.
        ClipToolDestructor(a);
        if ((b & 1) != 0)
            delete((void*)a);
        void* result = (void*)a;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AreStringsEqual(ATL.NativeRecordOps* str1, sbyte* psz2) {
        bool result;
        // Equality means CompareString returned exactly 0. Any other result, negative or positive,
        // counts as unequal.
        if (CompareString(str1, psz2) == 0)
            result = true;
        else
            result = false;
        return result;
    }
    internal unsafe static void ReleaseStdList(std.StdList* a) {
        TidyStdList(a);
    }
    internal unsafe static sbyte* GetNodeValueAddress(std.StdListTypes._Node* _Pnode) {
        // The value is taken to start at byte 69 of the node. Pointer arithmetic only; nothing is
        // read or copied.
        sbyte* result = (sbyte*)((byte*)(std.StdListTypes._Node*)_Pnode + 69);
        return result;
    }
    internal unsafe static std.FieldElement* GetNodeValueEntry(std.StdListTypes._Node* _Pnode) {
        // Reinterprets the node's value pointer as a FieldElement pointer without copying the
        // data.
        std.FieldElement* result = CastToNodeEntry(GetNodeValue(_Pnode));
        return result;
    }
    internal unsafe static std.StdListTypes._Node** NodeAsPointer(std.StdListTypes._Node* _Pnode) {
        // The node's first field, at offset 0, is viewed as a node-pointer slot. NodeLinkSlot does
        // the same for offset 8.
        std.StdListTypes._Node** retval = (std.StdListTypes._Node**)_Pnode;
        return retval;
    }
    internal unsafe static std.StdListTypes._Node** NodeLinkSlot(std.StdListTypes._Node* _Pnode) {
        std.StdListTypes._Node** retval = (std.StdListTypes._Node**)((byte*)(std.StdListTypes._Node*)_Pnode + 8);
        return retval;
    }
    internal unsafe static std.StdList.iterator* InitIteratorAtBegin(std.StdList* a, std.StdList.iterator* b) {
        // Reads the 32-bit value in the list's begin slot and initializes the caller-supplied
        // iterator with it and the owning list. It then returns that same iterator pointer.
        InitIterator(b, *((int*)GetBeginSlot(a)), a);
        std.StdList.iterator* result = b;
        return result;
    }
    internal unsafe static std.StdListTypes._Node** GetHeadLinkSlot(std.StdList* a) {
        // The list's second 32-bit word, at byte 4, is passed to GetNodeLinkSlot.
        std.StdListTypes._Node** result = GetNodeLinkSlot(*((int*)a + 1));
        return result;
    }
    internal unsafe static std.FieldElement* CastToNodeEntry(std.NodeValue* _Val) {
        std.FieldElement* retval = (std.FieldElement*)_Val;
        return retval;
    }
    internal unsafe static std.NativeBlockA* PassThrough(std.NativeBlockA* a) {
        return a;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool CompareNodeKeys(std.KeyComparer* a, std.FieldElement* _Left, std.FieldElement* _Right) {
        // The comparer a is not consulted. The ordering comes entirely from KeyLess on the two
        // elements.
        bool result = KeyLess(_Left, _Right);
        return result;
    }
}
