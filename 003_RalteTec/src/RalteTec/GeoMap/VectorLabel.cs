/*
 * Wraps a native GVectorLabel through a VectorLabelHandle. Each property first tests the held
 * pointer for null, returning a neutral default or ignoring the set. Otherwise it forwards to a
 * Module1 function. The placement-info getters build a new managed wrapper on the native pointer
 * they get back, while LeaderLinInfo returns a Clone(). GeneralVectorLabel adds a constructor that
 * borrows a caller's pointer and clears the free flag. SimpleLabel, UniqueLabel, RangeLabel and
 * MultiClassLabel each attach a pointer from their own Module1 factory without clearing it.
 * Dispose(true) disposes the handle, and Dispose(false) does nothing.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矢量标注类
    /// </summary>
    public abstract partial class VectorLabel : ILabel, IDisposable
    {
        /// <summary>
        /// Created with the object and never replaced; its pointer stays null until a subclass
        /// constructor calls op_Assign.
        /// </summary>
        private protected readonly VectorLabelHandle m_native = new VectorLabelHandle();

        /// <summary>
        ///  获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        ///  必须调用 <see cref="SetFreeFlag"/> 方法设置释放标记。
        /// </summary>
        public virtual unsafe nint Handle
        {
            get
            {
                // A null pointer gives IntPtr.Zero.
                nint n = new IntPtr((GVectorLabel*)m_native);
                return n;
            }
        }

        /// <summary>
        ///  设置释放标记。默认情况下，当对象释放时，其对应的非托管指针将被释放，
        ///  除非用 A 该方法传入 false。
        /// </summary> 
        /// <param name="autoFree">释放标志。</param>
        public unsafe void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool autoFree)
        {
            // With no native label the call is ignored.
            if ((GVectorLabel*)m_native != null)
            {
                m_native.SetFreeFlag(autoFree);
            }
        }

        /// <summary>
        /// 标注的Geo几何类型
        /// </summary>
        public virtual unsafe LabelGeomType LabelGeomType
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return LabelGeomType.Unknown;
                }

                // The native value is cast by number to the managed LabelGeomType, so both enums
                // must keep matching numeric values.
                return (LabelGeomType)Module1.gqs((GVectorLabel*)m_native);
            }
            set
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return;
                }

                // The reverse cast by number; a managed value with no native counterpart is passed
                // on unchanged.
                Module1.gqr((GVectorLabel*)m_native, (global::LabelGeomType)value);
            }
        }

        /// <summary>
        /// 点状几何体的配置信息
        /// </summary>
        public virtual unsafe PointPlaceInfo PntPlaceInfo
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return null;
                }

                // The native result can be null, and then null is returned rather than a wrapper
                // around a zero pointer.
                CGPointPlaceInfo* hmap = Module1.gqq((GVectorLabel*)m_native);

                if (hmap == null)
                {
                    return null;
                }

                nint n = new IntPtr(hmap);

                // A new PointPlaceInfo is built on each read, so two reads give two wrapper
                // objects for the same native pointer.
                return new PointPlaceInfo(n);
            }
            set
            {
                // A null value is ignored, so this setter cannot remove the placement info; the
                // native setting stays as it was.
                if ((GVectorLabel*)m_native == null || value == null)
                {
                    return;
                }

                // Passes the pointer held by the given object; no copy of it is made in this
                // setter.
                CGPointPlaceInfo* hmap = value == null ? null : (CGPointPlaceInfo*)value.Handle.ToPointer();

                Module1.gqp((GVectorLabel*)m_native, hmap);
            }
        }

        /// <summary>
        /// 线状几何体的配置信息
        /// </summary>
        public virtual unsafe LinePlaceInfo LinPlaceInfo
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return null;
                }

                // Same shape as PntPlaceInfo: null from gqo gives null, anything else gets a new
                // LinePlaceInfo wrapper.
                CGLinePlaceInfo* hmap = Module1.gqo((GVectorLabel*)m_native);

                if (hmap == null)
                {
                    return null;
                }

                nint n = new IntPtr(hmap);

                return new LinePlaceInfo(n);
            }
            set
            {
                if ((GVectorLabel*)m_native == null || value == null)
                {
                    return;
                }

                // The native side receives the line placement object's own pointer.
                CGLinePlaceInfo* hmap = value == null ? null : (CGLinePlaceInfo*)value.Handle.ToPointer();

                Module1.gqn((GVectorLabel*)m_native, hmap);
            }
        }

        /// <summary>
        /// 面状几何体的配置信息
        /// </summary>
        public virtual unsafe RegionPlaceInfo RegPlaceInfo
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return null;
                }

                // Null from gqm gives null; otherwise a new RegionPlaceInfo is built on the
                // pointer.
                CGRegionPlaceInfo* hmap = Module1.gqm((GVectorLabel*)m_native);

                if (hmap == null)
                {
                    return null;
                }

                nint n = new IntPtr(hmap);

                return new RegionPlaceInfo(n);
            }
            set
            {
                if ((GVectorLabel*)m_native == null || value == null)
                {
                    return;
                }

                // Hands gql the pointer held by the region placement object.
                CGRegionPlaceInfo* hmap = value == null ? null : (CGRegionPlaceInfo*)value.Handle.ToPointer();

                Module1.gql((GVectorLabel*)m_native, hmap);
            }
        }

        /// <summary>
        /// 标注X方向的偏移量
        /// </summary>
        public virtual unsafe int XOffset
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return 0;
                }

                // Returns 0 with no native label, which looks the same as a real zero offset.
                return Module1.gqk((GVectorLabel*)m_native);
            }
            set
            {
                // Offsets of either sign are passed to the native side, so the label can be
                // shifted in both directions.
                if ((GVectorLabel*)m_native == null)
                {
                    return;
                }

                Module1.gqj((GVectorLabel*)m_native, value);
            }
        }

        /// <summary>
        /// 标注Y方向的偏移量
        /// </summary>
        public virtual unsafe int YOffset
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return 0;
                }

                // Returns 0 when nothing is attached, the same as an unshifted label.
                return Module1.gqi((GVectorLabel*)m_native);
            }
            set
            {
                // Same rule as XOffset: values of either sign reach the native side.
                if ((GVectorLabel*)m_native == null)
                {
                    return;
                }

                Module1.gqh((GVectorLabel*)m_native, value);
            }
        }

        /// <summary>
        /// 是否标注在几何范围外面。当希望标注位置落在对应空间几何体外部时，可将该属性赋为true.
        /// \n 该属性仅当几何体为点或区时有效。
        /// </summary>
        public virtual unsafe bool LabelClientOutSide
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return false;
                }

                // Returns false with no native label, the same as labels placed inside.
                return Module1.gqg((GVectorLabel*)m_native);
            }
            set
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return;
                }

                Module1.gqf((GVectorLabel*)m_native, value);
            }
        }

        /// <summary>
        /// 是否显示引导线。
        /// </summary>
        public unsafe bool DisplayLeaderLine
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return false;
                }

                // The native bool is turned into 1 or 0 and tested for > 0, so the result always
                // equals the native value.
                sbyte nFlag = 0;
                nFlag = (sbyte)(Module1.gqe((GVectorLabel*)m_native) ? 1 : 0);
                return nFlag > 0 ? true : false;
            }
            set
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return;
                }

                // The value goes to the native side as a bool.
                Module1.gqd((GVectorLabel*)m_native, value);
            }
        }

        /// <summary>
        /// 获取引导线。注意：该属性返回的对象仅可读，如果对其进行修改了，将不会有任何效果；
        /// \n如需修改其参数，请使用另外的方法创建新的LinInfo 赋给矢量标注对象.
        /// </summary>
        [System.ComponentModel.SettingsBindable(true)]
        public unsafe LinInfo LeaderLinInfo
        {
            get
            {
                if ((GVectorLabel*)m_native == null)
                {
                    return null;
                }

                // Only the Clone() result is returned; the wrapper built on the native pointer
                // serves just to make that clone and is then dropped.
                nint n = new IntPtr(Module1.gqc((GVectorLabel*)m_native));

                return new LinInfo(n).Clone() as LinInfo;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Has no body; Dispose(true) calls it before the handle is disposed.
        /// </summary>
        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// Protected virtual 析构函数，释放自己非托管资源。
        /// </summary>
        /// <remarks>由于在非托管代码堆上申请的空间，所以当派生层释放时本函数负责释放相应对象的非托管堆资源。
        /// 实现此方法用自动释放功能代替具有常规用途的 Finalize。</remarks>
        /// <param name="disposing">为 true 时释放托管和非托管资源。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released; only the explicit path disposes the
            // handle.
            if (disposing)
            {
                ReleaseManaged();
                m_native.Dispose();
            }
        }

        /// <summary>
        /// Public 析构函数，调用 virtual 析构函数。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }

    /// <summary>
    /// 一般意义上的矢量标注类（除简单矢量标注以外，其余的矢量标注的父类）
    /// </summary>
    public abstract class GeneralVectorLabel : VectorLabel
    {
        /// <summary>
        /// 从非托管的矢量渲染对象指针构造一般意义上的矢量标注
        /// </summary>
        /// <param name="handle">非托管的矢量渲染对象的指针</param>
        protected unsafe GeneralVectorLabel(IntPtr handle)
            : base()
        {
            // isok stays false if attaching throws, and the finally block then disposes the
            // handle.
            bool isok = false;

            try
            {
                // Borrowed pointer taken as given; ToPointer makes IntPtr.Zero a null pointer,
                // which every guarded property then treats as no label.
                m_native.op_Assign((GVectorLabel*)handle.ToPointer());

                // 非拥有指针，自动释放不释放堆上存储。
                m_native.SetFreeFlag(false);

                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    // Resolves to VectorLabel.Dispose(true), so the handle is disposed when setup
                    // fails.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 构造一般意义上的矢量标注
        /// </summary>
        protected GeneralVectorLabel() : base()
        {

        }
    }

    /// <summary>
    /// 简述：简单矢量标注
    /// </summary>
    public class SimpleLabel : GeneralVectorLabel
    {
        /// <summary>
        /// 构造简单矢量标注。
        /// </summary>
        public unsafe SimpleLabel()
        {
            bool isok = false;

            try
            {
                // Module1.gpc() supplies the native simple label; the free flag is not cleared, so
                // this wrapper keeps the default.
                m_native.op_Assign((GVectorLabel*)Module1.gpc());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    // Reached only when op_Assign threw; the exception still propagates after the
                    // handle is disposed.
                    base.Dispose(true);
                }
            }
        }

    }

    /// <summary>
    /// 唯一值矢量标注。
    /// </summary>
    public class UniqueLabel : GeneralVectorLabel
    {
        /// <summary>
        /// 构造唯一值矢量标注。默认情况下，该渲染仅设置了标注类模板。
        /// 用户需通过调用<see cref="SimpleLabel.LabelType"/>属性来设值具体的标注方式；只有设置了
        /// 唯一值矢量标注对象的<see cref="SimpleLabel.FieldName"/>属性，标注系统才
        /// 会根据该字段的不同属性值，采用相应的标注类。
        /// </summary>
        public unsafe UniqueLabel() : base()
        {
            bool isok = false;

            try
            {
                // Module1.goz() creates the native unique-value label held by this wrapper.
                m_native.op_Assign((GVectorLabel*)Module1.goz());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }
    }

    /// <summary>
    /// 分段标注。
    /// </summary>
    public class RangeLabel : GeneralVectorLabel
    {
        /// <summary>
        /// 构造分段标注。默认情况下，该渲染仅设置了标注类模板。
        /// 用户需通过调用<see cref="RangeLabel.LabelType"/>属性来设值具体的标注方式；默认情况下
        /// 分段的数量为0,这意味着，所有的标注采用默认的显示风格，即标注模板风格。
        /// </summary>
        public unsafe RangeLabel() : base()
        {
            bool isok = false;

            try
            {
                // Module1.goo() creates the native range label; as the summary notes, it starts
                // with no ranges.
                m_native.op_Assign((GVectorLabel*)Module1.goo());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }
    }

    /// <summary>
    /// 多属性值标注
    /// </summary>
    public class MultiClassLabel : GeneralVectorLabel
    {
        /// <summary>
        /// 构造多属性值标注。默认情况下，该渲染仅设置了标注类模板。
        /// 用户需通过调用<see cref="SimpleLabel.LabelType"/>属性来设值具体的标注方式.
        /// </summary>
        public unsafe MultiClassLabel() : base()
        {
            bool isok = false;

            try
            {
                // Module1.gob() creates the native multi-class label, and the free flag is left as
                // it was.
                m_native.op_Assign((GVectorLabel*)Module1.gob());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }
    }

}
