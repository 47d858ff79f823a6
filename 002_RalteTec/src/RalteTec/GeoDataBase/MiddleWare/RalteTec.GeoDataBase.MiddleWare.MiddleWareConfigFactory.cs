/*
 * Wraps a native middleware configuration factory. MiddleWareCfgFactoryHandle owns the raw pointer
 * and deletes it when its free flag is set. MiddleWareConfigFactory creates the native object in
 * its constructor and forwards each call to a Module1 routine. InitFactory passes a middleware
 * name to eph, and FreeFactory calls epg. The other members count servers, report a login flag,
 * remove a data source by name or check a catalog node type. Strings reach native code as ANSI
 * buffers held in NativeStringHandle objects, which are disposed at the end of each call.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

internal partial class MiddleWareCfgFactoryHandle : System.IDisposable
{
    /// <summary>
    /// Null until the constructor attaches the factory object, and again after Detach or
    /// FreePointer.
    /// </summary>
    private unsafe CMWCfgFactory* _ptr;

    /// <summary>
    /// Only the constructor sets it in this part, to true, so FreePointer deletes whatever is
    /// attached.
    /// </summary>
    private bool _bFree;

    public unsafe MiddleWareCfgFactoryHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        FreePointer();
    }

    /// <summary>
    /// Both branches end in FreePointer, since ReleasePointer does nothing else.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            ReleasePointer();
            return;
        }
        FreePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe MiddleWareCfgFactoryHandle op_Assign(CMWCfgFactory* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe CMWCfgFactory* op_MemberSelection(MiddleWareCfgFactoryHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator CMWCfgFactory*(MiddleWareCfgFactoryHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the field without freeing, so the returned pointer is no longer deleted by this
    /// handle.
    /// </summary>
    public unsafe CMWCfgFactory* Detach()
    {
        CMWCfgFactory* result = _ptr;
        _ptr = null;
        return result;
    }

    private unsafe void FreePointer()
    {
        // Clearing _ptr after delete makes a second call do nothing.
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    /// <summary>
    /// The identity check matters: without it, reattaching the held pointer would delete it and
    /// then keep the deleted address. A null argument only detaches.
    /// </summary>
    public unsafe void Attach(CMWCfgFactory* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.FreePointer();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}

namespace RalteTec.GeoDataBase.MiddleWare
{
    public class MiddleWareConfigFactory : System.IDisposable
    {
        private readonly MiddleWareCfgFactoryHandle m_native;

        private void ReleaseResources()
        {
        }

        public unsafe int SvrCount
        {
            get
            {
                if ((CMWCfgFactory*)m_native != null)
                {
                    // Server count comes straight from epj; with no native factory the count is 0.
                    return Module1.epj(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native));
                }
                return 0;
            }
        }

        public unsafe bool IsNeedLogin
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Login counts as needed only when epi returns a positive value.
                return Module1.epi(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native)) > 0;
            }
        }

        public MiddleWareType Type => default;

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InitFactory(string mwName)
        {
            if ((CMWCfgFactory*)m_native != null)
            {
                // The buffer is passed to eph through Get(), and the handle is disposed when the
                // block ends, whether eph returns or throws.
                using (NativeStringHandle name = new NativeStringHandle(Module1.ManagedString2UnmanagedStringA(mwName)))
                {
                    return Module1.eph(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), name.Get()) > 0;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool FreeFactory()
        {
            if ((CMWCfgFactory*)m_native != null)
            {
                // The success threshold here is -1, not 0. A result of 0 still returns true; only
                // negative results report failure.
                return Module1.epg(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native)) > -1;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveDS(string dsName)
        {
            int num = 0;
            if ((CMWCfgFactory*)m_native != null)
            {
                using (NativeStringHandle name = new NativeStringHandle(Module1.ManagedString2UnmanagedStringA(dsName)))
                {
                    // Only a positive epd result means success; 0 or below gives false.
                    num = Module1.epd(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), (sbyte*)name);
                    return num > 0;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CatalogNodeValidChk(NodeType nodeType)
        {
            int num = 0;
            NodeType nodeType2 = nodeType;
            // Each listed node type maps to its own fixed code, which is passed to eoz together
            // with the factory. A type outside the list leaves num at 0, so the method returns
            // false without any native call.
            switch (nodeType2)
            {
                case NodeType.Domain:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 21);
                    break;
                case NodeType.Rule:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 23);
                    break;
                case NodeType.DBLogFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 92);
                    break;
                case NodeType.OPTFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 91);
                    break;
                case NodeType.MTDBFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 534);
                    break;
                case NodeType.MTDSFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 535);
                    break;
                case NodeType.MapSetFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 536);
                    break;
                case NodeType.DRCLSFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 508);
                    break;
                case NodeType.RCLSFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 506);
                    break;
                case NodeType.NCLSFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 522);
                    break;
                case NodeType.RcatFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 524);
                    break;
                case NodeType.RdsFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 525);
                    break;
                case NodeType.DmnFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 521);
                    break;
                case NodeType.RuleFloder:
                    num = Module1.eoz(MiddleWareCfgFactoryHandle.op_MemberSelection(m_native), 523);
                    break;
            }
            return num > 0;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // The finally block keeps the handle's Dispose running even if
                    // ReleaseResources throws.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new MiddleWareConfigFactory with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MiddleWareConfigFactory()
        {
            this.m_native = new MiddleWareCfgFactoryHandle();
            this.m_native.op_Assign(Module1.gdb_New<CMWCfgFactory>());
        }
    }
}
