/*
 * Wraps one native sketch node for managed callers. The constructor stores a raw node pointer in a
 * SketchNodeHandle, clears the handle's free flag, and allocates a CSketchListener that it
 * registers on the node for the sketchnode_free event. Nearly every member repeats one gate before
 * forwarding to a static CGSketchNode call: the node pointer must be non-null, the listener
 * non-null, and CSketchListener.Internal_IsValid true. Otherwise a member reports false, null, 0
 * or a default type. Geometry readers create an empty managed shape, let the kernel fill it
 * through the shape's handle, and return it on success. Disposal unregisters and deletes the
 * listener, after which every gated member fails.
 */
namespace RalteTec.GeoMap
{
    using RalteTec.GeoObjects.Geometry;
    using RalteTec.GeoObjects;
    using System;
    using System.Runtime.InteropServices;

    public partial class SketchNode : IDisposable
    {
        /// <summary>
        /// Read back through the explicit CGSketchNode* cast and op_MemberSelection. Being
        /// readonly, the same handle serves the object's whole life and is disposed only in
        /// Dispose(true).
        /// </summary>
        private readonly SketchNodeHandle m_native;
        /// <summary>
        /// Allocated in the constructor and deleted in DisposeListener, which then sets it to null.
        /// A null value makes every gated member return its failure value.
        /// </summary>
        private unsafe CSketchListener* m_listener;

        /// <summary>
        /// Wraps a native node owned by its sketch list, and registers a listener of its own for
        /// the node's release.
        /// </summary>
        public unsafe SketchNode(IntPtr handle)
        {
            this.m_native = new SketchNodeHandle();
            this.m_native.op_Assign((CGSketchNode*) handle.ToPointer());
            this.m_native.SetFreeFlag(false);
            // Module1.@new supplies memory sized for one CSketchListener. DisposeListener releases
            // it with CSketchListener.Internal_Delete.
            this.m_listener = (CSketchListener*) Module1.@new((uint) sizeof(CSketchListener));
            // A zero handle yields a null node. The listener is still allocated but never
            // registered, and every gated member then fails on the null node.
            if (((CGSketchNode*) this.m_native) != null)
            {
                // RemoveListener in DisposeListener must receive this same listener pointer and
                // event type to undo this registration.
                CGSketchNode.AddListener((CGEvents*) SketchNodeHandle.op_MemberSelection(this.m_native), (GListener*) this.m_listener, global::EventType.sketchnode_free);
            }
        }

        /// <summary>
        /// Reads a named property of the native node. A sketch node keeps no named properties, so
        /// it reports none.
        /// </summary>
        private bool GetProperty(string name, out object value)
        {
            value = null;
            return false;
        }

        /// <summary>
        /// Sets a named drawing property of the node (such as IsFill or IsBezier); false when the
        /// node is unusable or does not take it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetProperty(string name, object value)
        {
            // The shared gate, here with an extra check that the name is not null or empty. Any
            // failure returns false before native memory is allocated.
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null) || string.IsNullOrEmpty(name))
            {
                return false;
            }
            // Internal_IsValid is reached only once the listener pointer is known to be non-null,
            // which is why it sits in a second check.
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            // The name is copied into native memory that Module1.free releases after the call, so
            // the two calls must stay paired.
            sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);
            double number = (value is bool) ? ((bool) value ? 1.0 : 0.0) : (value is IConvertible ? Convert.ToDouble(value) : 0.0);
            int ret = CGSketchNode.SetProperty(SketchNodeHandle.op_MemberSelection(this.m_native), pName, number);
            Module1.free(pName);
            // The kernel signals success with a positive result, so 0 and any negative value both
            // read as false.
            return ret > 0;
        }

        /// <summary>
        /// Replaces the dot at index with the given one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UpdateDot(int index, Dot3D dot)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (dot == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            // X, Y and Z go over as three doubles. The index is passed without a range check, so
            // bounds are left to CGSketchNode.UpdateDot.
            return CGSketchNode.UpdateDot(SketchNodeHandle.op_MemberSelection(this.m_native), index, dot.X, dot.Y, dot.Z) > 0;
        }

        /// <summary>
        /// Gives the node the analytic shape (arc, circle, ellipse, rectangle) it stands for.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetAnlyarc(IGeoLine line)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (line == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            // Only the line's Handle, cast to CAnyLine*, crosses to the kernel; a positive result
            // means success.
            return CGSketchNode.SetAnlyarc(SketchNodeHandle.op_MemberSelection(this.m_native), (CAnyLine*) line.Handle.ToPointer()) > 0;
        }

        /// <summary>
        /// The node's dots, one Dots per part, and its type as the kernel names it; false, with
        /// null dots and None, when the node is unusable or holds no dots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool GetDots(out System.Collections.Generic.List<Dots> dots, out global::NodeType type)
        {
            dots = null;
            type = global::NodeType.None;
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            CGSketchNode* node = SketchNodeHandle.op_MemberSelection(this.m_native);
            // The type is read before the part count is checked. A node with no parts therefore
            // returns false and null dots, but type holds the kernel's value rather than None.
            type = CGSketchNode.GetType(node);
            int partCount = CGSketchNode.GetPartNum(node);
            if (partCount <= 0)
            {
                return false;
            }
            dots = new System.Collections.Generic.List<Dots>();
            // Parts and dots are read by index. For example, two parts of 3 and 4 dots give a list
            // of two Dots with 3 and 4 entries. A part whose dot count is 0 or less still adds an
            // empty Dots.
            for (int i = 0; i < partCount; i++)
            {
                Dots part = new Dots();
                int dotCount = CGSketchNode.GetPartDotNum(node, i);
                for (int j = 0; j < dotCount; j++)
                {
                    // Only x and y of each D_DOT are copied into a two-dimensional Dot.
                    D_DOT d = CGSketchNode.GetPartDot(node, i, j);
                    part.Append(new Dot(d.x, d.y));
                }
                dots.Add(part);
            }
            return true;
        }

        /// <summary>
        /// Runs only when Dispose was not called. It releases just the listener and leaves m_native
        /// alone.
        /// </summary>
        ~SketchNode()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Unregisters from the node only while the node exists and the listener still reports
        /// valid. The listener is deleted whenever it is non-null either way. Nulling it makes a
        /// second call a no-op.
        /// </summary>
        private unsafe void DisposeListener()
        {
            if (((((CGSketchNode*) this.m_native) != null) && (this.m_listener != null)) && CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                CGSketchNode.RemoveListener((CGEvents*) SketchNodeHandle.op_MemberSelection(this.m_native), (GListener*) this.m_listener, global::EventType.sketchnode_free);
            }
            if (this.m_listener != null)
            {
                CSketchListener.Internal_Delete(this.m_listener);
                this.m_listener = null;
            }
        }

        private void Destroy()
        {
            this.DisposeListener();
        }

        /// <summary>
        /// Reads the stored address through the implicit conversion, giving IntPtr.Zero for a null
        /// node. It skips the listener check, so it still returns the address after the listener
        /// has been deleted.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr ptr = new IntPtr((void*) (CGSketchNode*) this.m_native);
                return ptr;
            }
        }

        /// <summary>
        /// An unusable node reads as NodeType.Anno here, whereas GetNodeType reports NodeType.None
        /// for the same case.
        /// </summary>
        public unsafe NodeType Type
        {
            get
            {
                if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
                {
                    return NodeType.Anno;
                }
                if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
                {
                    return NodeType.Anno;
                }
                // The kernel's global::NodeType value is cast straight to the managed NodeType,
                // and the setter casts back, so the two enums are treated as sharing their
                // numbering.
                return (NodeType) CGSketchNode.GetType(SketchNodeHandle.op_MemberSelection(this.m_native));
            }
            // Silently does nothing for an unusable node. Otherwise it calls SetTypes, the same
            // call SetNodeType makes.
            set
            {
                if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
                {
                    return;
                }
                if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
                {
                    return;
                }
                CGSketchNode.SetTypes(SketchNodeHandle.op_MemberSelection(this.m_native), (global::NodeType) value);
            }
        }

        public unsafe MapLayer Layer
        {
            get
            {
                if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
                {
                    return null;
                }
                if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
                {
                    return null;
                }
                // A node with no layer returns null without calling MapLayer.GetLayerInstance.
                GLayer* layerPointer = CGSketchNode.GetLayerPointerXXX(SketchNodeHandle.op_MemberSelection(this.m_native));
                if (layerPointer == null)
                {
                    return null;
                }
                // The managed layer comes from MapLayer.GetLayerInstance given the raw layer
                // pointer wrapped in an IntPtr.
                MapLayer layerInstance = MapLayer.GetLayerInstance(new IntPtr((void*) layerPointer));
                return layerInstance;
            }
        }

        /// <summary>
        /// 0 stands for an unusable node. Otherwise it returns the kernel's GetProID value, the
        /// same value GetOid returns.
        /// </summary>
        public unsafe long OID
        {
            get
            {
                if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
                {
                    return 0L;
                }
                if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
                {
                    return 0L;
                }
                return CGSketchNode.GetProID(SketchNodeHandle.op_MemberSelection(this.m_native));
            }
        }

        /// <summary>
        /// Forwards to CGSketchNode.AppendSegment. As with the other edits, only a result above 0
        /// counts as success.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AppendSegment()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            return CGSketchNode.AppendSegment(SketchNodeHandle.op_MemberSelection(this.m_native)) > 0;
        }

        /// <summary>
        /// A null dot fails before any native call. X, Y and Z are forwarded to
        /// CGSketchNode.AddDot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AppendDot(Dot3D dot)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (dot == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            return CGSketchNode.AddDot(SketchNodeHandle.op_MemberSelection(this.m_native), dot.X, dot.Y, dot.Z) > 0;
        }

        /// <summary>
        /// The dot is checked first here, but a null dot, node or listener all give false the same
        /// way. The index reaches CGSketchNode.InsertDot unchecked.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InsertDot(int index, Dot3D dot)
        {
            if ((dot == null) || (((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            return CGSketchNode.InsertDot(SketchNodeHandle.op_MemberSelection(this.m_native), index, dot.X, dot.Y, dot.Z) > 0;
        }

        /// <summary>
        /// Both bounds go to the kernel unchecked. How startIdx and endIdx delimit the removed dots
        /// is decided by CGSketchNode.DeleteDot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DeleteDot(int startIdx, int endIdx)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            return CGSketchNode.DeleteDot(SketchNodeHandle.op_MemberSelection(this.m_native), startIdx, endIdx) > 0;
        }

        /// <summary>
        /// Forwards to CGSketchNode.ClearDots and counts only a positive result as success.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ClearDots()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            return CGSketchNode.ClearDots(SketchNodeHandle.op_MemberSelection(this.m_native)) > 0;
        }

        /// <summary>
        /// Creates an empty GeoRect and passes its handle as a CAnyLine* for the kernel to fill.
        /// The rectangle is returned only when the kernel reports true; otherwise null is returned.
        /// </summary>
        public unsafe GeoRect GetRect()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoRect rect = new GeoRect();
            CAnyLine* line = (CAnyLine*) rect.Handle.ToPointer();
            if (CGSketchNode.GetRect(SketchNodeHandle.op_MemberSelection(this.m_native), line))
            {
                return rect;
            }
            return null;
        }

        /// <summary>
        /// rect is null only when the node is unusable. Once the native call is made, rect is a new
        /// Rect even when the call returns 0 or less and the method gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetRect(out Rect rect)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                rect = null;
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                rect = null;
                return false;
            }
            rect = new Rect();
            D_RECT* rectPtr = (D_RECT*) rect.Handle.ToPointer();
            return CGSketchNode.GetRect(SketchNodeHandle.op_MemberSelection(this.m_native), rectPtr) > 0;
        }

        /// <summary>
        /// A null trans is sent as a null pointer rather than rejected. centerDot supplies only X
        /// and Y, while dAngle and bLogCoord pass through unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Rotate(Dot centerDot, double dAngle, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (centerDot == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            CGTransformation* transPtr = (trans == null) ? null : (CGTransformation*) trans.Handle.ToPointer();
            return CGSketchNode.Rotate(SketchNodeHandle.op_MemberSelection(this.m_native), centerDot.X, centerDot.Y, dAngle, bLogCoord, transPtr) > 0;
        }

        /// <summary>
        /// Same gate and null-trans handling as Rotate. Only X and Y of dot are passed, together
        /// with bLogCoord.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Move(Dot dot, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (dot == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            CGTransformation* transPtr = (trans == null) ? null : (CGTransformation*) trans.Handle.ToPointer();
            return CGSketchNode.Move(SketchNodeHandle.op_MemberSelection(this.m_native), dot.X, dot.Y, bLogCoord, transPtr) > 0;
        }

        /// <summary>
        /// The X and Y scales are passed separately with centerDot's X and Y. A null trans becomes
        /// a null pointer, as in Rotate and Move.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Zoom(Dot centerDot, double dZoomScaleX, double dZoomScaleY, [MarshalAs(UnmanagedType.U1)] bool bLogCoord, Transformation trans)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (centerDot == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            CGTransformation* transPtr = (trans == null) ? null : (CGTransformation*) trans.Handle.ToPointer();
            return CGSketchNode.Zoom(SketchNodeHandle.op_MemberSelection(this.m_native), centerDot.X, centerDot.Y, dZoomScaleX, dZoomScaleY, bLogCoord, transPtr) > 0;
        }

        /// <summary>
        /// Forwards to CGSketchNode.Reverse and counts only a positive result as success.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Reverse()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            return CGSketchNode.Reverse(SketchNodeHandle.op_MemberSelection(this.m_native)) > 0;
        }

        /// <summary>
        /// Same effect as the Type setter, including the silent return on an unusable node.
        /// </summary>
        public unsafe void SetNodeType(NodeType nodeTpye)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return;
            }
            CGSketchNode.SetTypes(SketchNodeHandle.op_MemberSelection(this.m_native), (global::NodeType) nodeTpye);
        }

        /// <summary>
        /// Returns NodeType.None when the node is unusable, unlike the Type getter.
        /// </summary>
        public unsafe NodeType GetNodeType()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return NodeType.None;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return NodeType.None;
            }
            return (NodeType) CGSketchNode.GetType(SketchNodeHandle.op_MemberSelection(this.m_native));
        }

        public unsafe long GetOid()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return 0L;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return 0L;
            }
            return CGSketchNode.GetProID(SketchNodeHandle.op_MemberSelection(this.m_native));
        }

        /// <summary>
        /// Returns the kernel's int result as is. 0 is also returned when the node is unusable or
        /// annDat is null. The annotation crosses as its Handle cast to CAnnDat*.
        /// </summary>
        public unsafe int SetAnnDat(GeoAnno annDat)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (annDat == null) || (this.m_listener == null))
            {
                return 0;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return 0;
            }
            CAnnDat* annPtr = (CAnnDat*) annDat.Handle.ToPointer();
            return CGSketchNode.SetAnnDat(SketchNodeHandle.op_MemberSelection(this.m_native), annPtr);
        }

        /// <summary>
        /// Same fill-then-return pattern as GetRect, with a GeoVarLine filled through its CAnyLine*
        /// handle.
        /// </summary>
        public unsafe GeoVarLine GetBrokenLine()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoVarLine line = new GeoVarLine();
            CAnyLine* linePtr = (CAnyLine*) line.Handle.ToPointer();
            if (CGSketchNode.GetBrokenLine(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return line;
            }
            return null;
        }

        public unsafe GeoLines GetMultLine()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoLines lines = new GeoLines();
            // Unlike the single-line readers, the GeoLines handle is cast to CMultiLine*. The
            // collection is returned only when the kernel reports true.
            CMultiLine* linesPtr = (CMultiLine*) lines.Handle.ToPointer();
            if (CGSketchNode.GetMultLine(SketchNodeHandle.op_MemberSelection(this.m_native), linesPtr))
            {
                return lines;
            }
            return null;
        }

        /// <summary>
        /// Fill-then-return reader for a GeoArc, using the kernel's GetArc.
        /// </summary>
        public unsafe GeoArc GetArc()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoArc arc = new GeoArc();
            CAnyLine* linePtr = (CAnyLine*) arc.Handle.ToPointer();
            if (CGSketchNode.GetArc(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return arc;
            }
            return null;
        }

        /// <summary>
        /// Fill-then-return reader for a GeoArc3, using the kernel's GetArc3.
        /// </summary>
        public unsafe GeoArc3 GetArc3()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoArc3 arc = new GeoArc3();
            CAnyLine* linePtr = (CAnyLine*) arc.Handle.ToPointer();
            if (CGSketchNode.GetArc3(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return arc;
            }
            return null;
        }

        /// <summary>
        /// Fill-then-return reader for a GeoCir, using the kernel's GetCircle. GetCircleIn and
        /// GetCircleOut fill the same managed type through different kernel calls.
        /// </summary>
        public unsafe GeoCir GetCircle()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoCir cir = new GeoCir();
            CAnyLine* linePtr = (CAnyLine*) cir.Handle.ToPointer();
            if (CGSketchNode.GetCircle(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return cir;
            }
            return null;
        }

        public unsafe GeoCir GetCircleIn()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoCir cir = new GeoCir();
            CAnyLine* linePtr = (CAnyLine*) cir.Handle.ToPointer();
            if (CGSketchNode.GetCircleIn(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return cir;
            }
            return null;
        }

        public unsafe GeoCir GetCircleOut()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoCir cir = new GeoCir();
            CAnyLine* linePtr = (CAnyLine*) cir.Handle.ToPointer();
            if (CGSketchNode.GetCircleOut(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return cir;
            }
            return null;
        }

        /// <summary>
        /// Fill-then-return reader for a GeoEllipse, using the kernel's GetEllipse.
        /// </summary>
        public unsafe GeoEllipse GetEllipse()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoEllipse ellipse = new GeoEllipse();
            CAnyLine* linePtr = (CAnyLine*) ellipse.Handle.ToPointer();
            if (CGSketchNode.GetEllipse(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return ellipse;
            }
            return null;
        }

        /// <summary>
        /// Fill-then-return reader for a GeoRect1, using the kernel's GetRect1.
        /// </summary>
        public unsafe GeoRect1 GetRect1()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoRect1 rect = new GeoRect1();
            CAnyLine* linePtr = (CAnyLine*) rect.Handle.ToPointer();
            if (CGSketchNode.GetRect1(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return rect;
            }
            return null;
        }

        /// <summary>
        /// Fills a GeoVarLine, the same managed type GetBrokenLine returns, but through the
        /// kernel's GetSineWave.
        /// </summary>
        public unsafe GeoVarLine GetSineWave()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoVarLine line = new GeoVarLine();
            CAnyLine* linePtr = (CAnyLine*) line.Handle.ToPointer();
            if (CGSketchNode.GetSineWave(SketchNodeHandle.op_MemberSelection(this.m_native), linePtr))
            {
                return line;
            }
            return null;
        }

        public unsafe GeoPolygon GetPolygon()
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            GeoPolygon polygon = new GeoPolygon();
            CAnyPolygon* polygonPtr = (CAnyPolygon*) polygon.Handle.ToPointer();
            // The native result is not checked here. A GeoPolygon is returned whenever the node
            // passes the gate, whatever the kernel wrote into it.
            CGSketchNode.GetPolygon(SketchNodeHandle.op_MemberSelection(this.m_native), polygonPtr);
            return polygon;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool MergeNode(ref SketchNode node, [MarshalAs(UnmanagedType.U1)] bool addSegement)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return false;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return false;
            }
            // A null node is passed on as a null pointer rather than rejected. addSegement goes to
            // the kernel unchanged.
            CGSketchNode* nodePtr = (node == null) ? null : (CGSketchNode*) node.Handle.ToPointer();
            // Unlike the other edits, the native result is already a bool and is returned
            // directly.
            return CGSketchNode.SketchListMerge(SketchNodeHandle.op_MemberSelection(this.m_native), nodePtr, addSegement);
        }

        /// <summary>
        /// Returns the kernel's int result unchanged, or 0 for an unusable node.
        /// </summary>
        public unsafe int SetReduceRate(double dReduceRate)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return 0;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return 0;
            }
            return CGSketchNode.SetReduceRate(SketchNodeHandle.op_MemberSelection(this.m_native), dReduceRate);
        }

        /// <summary>
        /// Reports no result, so an unusable node makes this call a silent no-op.
        /// </summary>
        public unsafe void SetDaoAngleState([MarshalAs(UnmanagedType.U1)] bool daoAngle)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return;
            }
            CGSketchNode.SetDaoAngleState(SketchNodeHandle.op_MemberSelection(this.m_native), daoAngle);
        }

        /// <summary>
        /// Like SetDaoAngleState, it returns nothing and does nothing for an unusable node.
        /// </summary>
        public unsafe void SetDaoAngleRadius(double daoAngleRadius)
        {
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null))
            {
                return;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return;
            }
            CGSketchNode.SetDaoAngleRadius(SketchNodeHandle.op_MemberSelection(this.m_native), daoAngleRadius);
        }

        /// <summary>
        /// After the gate it defers to the private GetProperty, which sets null and returns false.
        /// This overload therefore always returns null.
        /// </summary>
        public unsafe object GetProperty(string name)
        {
            object objRes = null;
            if ((((CGSketchNode*) this.m_native) == null) || (this.m_listener == null) || string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (!CSketchListener.Internal_IsValid((CSketchListener*) this.m_listener))
            {
                return null;
            }
            if (!this.GetProperty(name, out objRes))
            {
                return null;
            }
            return objRes;
        }

        /// <summary>
        /// In the managed path the listener is removed and deleted first, while m_native still
        /// supplies the node pointer that RemoveListener needs. The finally block disposes the
        /// handle even if that step throws. The finalizer path releases only the listener.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
                    ((IDisposable) this.m_native).Dispose();
                }
            }
            else
            {
                this.DisposeListener();
            }
        }

        /// <summary>
        /// GC.SuppressFinalize after Dispose(true) keeps the finalizer from running DisposeListener
        /// again, which would anyway find m_listener null.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
