using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.SpatialRef;

// The members of the map library's classes that their callers use and that no file held: wrapping a
// native pointer, creating and freeing the native objects the classes own.
namespace RalteTec.GeoMap
{
    public partial class EditHistory
    {
        /// <summary>
        /// Wraps the edit history of a view; the history stays the view's, this object only gets its
        /// own listener for the undo/redo events.
        /// </summary>
        public unsafe EditHistory(IntPtr handle)
        {
            m_native = (CGEditHistory*)handle.ToPointer();
            m_isFree = false;
            m_listener = (CEdidtHistoryListener*)Module1.@new((uint)sizeof(CEdidtHistoryListener));
            RegisteEditHistoryCallback();
        }

        /// <summary>Frees the listener and the callback handles, and the history if this object owns it.</summary>
        private unsafe void Y3Free()
        {
            if (m_listener != null)
            {
                Module1.delete(m_listener);
                m_listener = null;
            }
            if (m_hDelegateHandleBeforeRedoUndo.IsAllocated)
            {
                m_hDelegateHandleBeforeRedoUndo.Free();
            }
            if (m_hDelegateHandleAfterRedoUndo.IsAllocated)
            {
                m_hDelegateHandleAfterRedoUndo.Free();
            }
            HandleGlue.Release(m_isFree, ref m_native);
        }
    }

    public partial class BaseLegendItem
    {
        /// <summary>A new, empty legend item of its own.</summary>
        public unsafe BaseLegendItem()
        {
            m_native = (GBaseLegendItem*)Module1.@new((uint)sizeof(GBaseLegendItem));
            m_isFree = true;
        }

        private unsafe void FreeAllocatedPt() => HandleGlue.Release(m_isFree, ref m_native);
    }

    public partial class BookMark
    {
        /// <summary>Wraps a bookmark of a bookmark list; the list keeps it.</summary>
        public unsafe BookMark(IntPtr handle)
        {
            m_native = (CGBookMark*)handle.ToPointer();
            m_isFree = false;
            m_listener = (CGeoMapListener*)Module1.@new((uint)sizeof(CGeoMapListener));
        }

        private unsafe void jrw()
        {
            if (m_listener != null)
            {
                Module1.delete(m_listener);
                m_listener = null;
            }
            HandleGlue.Release(m_isFree, ref m_native);
        }
    }

    public partial class VectorAtomOperData
    {
        private unsafe void XJFree()
        {
            HandleGlue.Release(m_isFree, ref m_native);
            NativePointer = null;
        }
    }

    public partial class GraphicsData
    {
        private unsafe void jif() => HandleGlue.Release(m_isFree, ref m_native);
    }

    public partial class MapSetLog
    {
        /// <summary>Copies a log message the kernel hands to a callback, with its text.</summary>
        internal unsafe MapSetLog(IntPtr handle)
        {
            tagMSG_LOG* src = (tagMSG_LOG*)handle.ToPointer();
            if (src == null)
            {
                return;
            }
            m_pLog = (tagMSG_LOG*)Module1.@new((uint)sizeof(tagMSG_LOG));
            Module1.memcpy(m_pLog, src, (uint)sizeof(tagMSG_LOG));
            // The text pointer is kept in 32 bits, as Log and delete() read it.
            sbyte* text = (sbyte*)(*(int*)src);
            *(int*)m_pLog = text == null ? 0 : (int)Module1.ManagedString2UnmanagedStringA(Module1.UnManagedString2ManagedStringA(text));
        }
    }

    public partial class GeoGTileHeadInfo
    {
        /// <summary>A new, empty tile cache head of its own.</summary>
        public unsafe GeoGTileHeadInfo()
        {
            m_native = new TileHeadInfoPointer();
            m_native.op_Assign((GTileHeadInfo*)Module1.@new((uint)sizeof(GTileHeadInfo)));
        }
    }

    public partial class GeoGTileLevelInfo
    {
        /// <summary>Wraps one level of a tile cache head; the head keeps its memory.</summary>
        public unsafe GeoGTileLevelInfo(IntPtr handle)
        {
            m_native = new TileLevelInfoPointer();
            m_native.op_Assign((GTileLevelInfo*)handle.ToPointer());
            m_native.SetFreeFlag(false);
            m_rect = new Rect();
        }
    }

    public partial class GeoGCachDisplayInfo
    {
        /// <summary>New, empty display settings of their own.</summary>
        public unsafe GeoGCachDisplayInfo()
        {
            m_native = new CachDisplayInfoPointer();
            m_native.op_Assign((GCachDisplayInfo*)Module1.@new((uint)sizeof(GCachDisplayInfo)));
        }
    }

    public partial class GeoGTileCache
    {
        /// <summary>A new tile cache maker with its own listener for the progress events.</summary>
        public unsafe GeoGTileCache()
        {
            m_native = (CGTileCache*)Module1.@new((uint)sizeof(CGTileCache));
            m_Listener = (CMakeTileListener*)Module1.@new((uint)sizeof(CMakeTileListener));
        }

        private unsafe void jid()
        {
            if (m_Listener != null)
            {
                Module1.delete(m_Listener);
                m_Listener = null;
            }
            if (m_hDelegateHandleTileEvent.IsAllocated)
            {
                m_hDelegateHandleTileEvent.Free();
            }
            if (m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }
    }

    public partial class GeoTileHDF
    {
        /// <summary>A new tile file of its own, not yet created or opened.</summary>
        public unsafe GeoTileHDF()
        {
            m_native = new NativeTileHdf();
            m_native.op_Assign((CTileHDF*)Module1.@new((uint)sizeof(CTileHDF)));
        }
    }

    public partial class ImageLayer
    {
        private void jhg()
        {
            m_parent = null;
        }
    }

    public partial class RasCatalogLayer
    {
        private void jhi()
        {
            m_parent = null;
        }
    }

    public partial class MapSetLayer
    {
        /// <summary>Lets go of the parent and of the query log callback kept for the kernel.</summary>
        private void jhl()
        {
            m_parent = null;
            m_queryLog = null;
            if (m_PreCallBackDelegateHandle.IsAllocated)
            {
                m_PreCallBackDelegateHandle.Free();
            }
            m_CallBackPtr = IntPtr.Zero;
        }
    }

    public partial class MapSetFrmLayer
    {
        private void jhn()
        {
            m_parent = null;
        }
    }

    public partial class MapSetClsLayer
    {
        private void jhp()
        {
            m_parent = null;
        }
    }

    public partial class DecorationColorTable
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationColorTable(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationColorTable*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationColorTable(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationDecDiagram
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationDecDiagram(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationDecDiagram*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationDecDiagram(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationHeightTable
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationHeightTable(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationHeightTable*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationHeightTable(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationLine
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationLine(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationLine*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationLine(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationLinkTable
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationLinkTable(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationLinkTable*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationLinkTable(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationMapFrame
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationMapFrame(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationMapFrame*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationMapFrame(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

        /// <summary>Deletes the native decoration once, when this wrapper owns it.</summary>
        private unsafe void FreeInstance()
        {
            m_isFree = GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
            m_nativeex = null;
        }
    }

    public partial class DecorationMarker
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationMarker(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationMarker*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationMarker(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

        /// <summary>Deletes the native decoration once, when this wrapper owns it.</summary>
        private unsafe void FreeInstance()
        {
            m_isFree = GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
            m_nativeex = null;
        }
    }

    public partial class DecorationNorthArrow
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationNorthArrow(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationNorthArrow*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationNorthArrow(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationPicture
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationPicture(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationPicture*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationPicture(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationPolygon
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationPolygon(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationPolygon*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationPolygon(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationScaleBar
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationScaleBar(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationScaleBar*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationScaleBar(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationSimpleTable
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationSimpleTable(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationSimpleTable*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationSimpleTable(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationSlopeScale
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationSlopeScale(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationSlopeScale*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationSlopeScale(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationTable
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationTable(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationTable*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationTable(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);
    }

    public partial class DecorationText
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationText(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationText*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationText(pCopy) { m_isFree = true };
        }

        /// <summary>获取制图表要素的实际物理宽度、高度. Both are 0 when there is no native decoration.</summary>
        public override unsafe int GetSize(out double width, out double height)
            => GeoMapGlue.DecorationSize(m_nativeex, m_native, out width, out height);

        /// <summary>Deletes the native decoration once, when this wrapper owns it.</summary>
        private unsafe void FreeInstance()
        {
            m_isFree = GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
            m_nativeex = null;
        }
    }

    public partial class DecorationTitle
    {
        /// <summary>Wraps a native decoration that it does not own.</summary>
        public unsafe DecorationTitle(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGDecorationTitle*)handle.ToPointer();
        }

        /// <summary>克隆该要素的副本。The copy owns its native object; null when there is nothing to copy.</summary>
        public override unsafe Decoration Clone()
        {
            IntPtr pCopy = GeoMapGlue.CloneDecoration(m_nativeex, m_native);
            return pCopy == IntPtr.Zero ? null : new DecorationTitle(pCopy) { m_isFree = true };
        }

        /// <summary>Deletes the native decoration once, when this wrapper owns it.</summary>
        private unsafe void FreeInstance()
        {
            m_isFree = GeoMapGlue.DeleteDecoration(m_isFree, m_nativeex, m_native);
            m_nativeex = null;
        }
    }

    public partial class ChartStyle
    {
        /// <summary>由XML中创建风格对象. False when there is no native style or no XML.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool FromXML(string strXML) => GeoMapGlue.StyleFromXML(m_native, strXML);

        /// <summary>获取对象的XML格式. Empty when there is no native style or nothing comes back.</summary>
        public override unsafe string ToXML() => GeoMapGlue.StyleToXML(m_native);
    }

    public partial class ColorStripStyle
    {
        /// <summary>由XML中创建风格对象. False when there is no native style or no XML.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool FromXML(string strXML) => GeoMapGlue.StyleFromXML(m_native, strXML);

        /// <summary>获取对象的XML格式. Empty when there is no native style or nothing comes back.</summary>
        public override unsafe string ToXML() => GeoMapGlue.StyleToXML(m_native);
    }

    public partial class GridStyle
    {
        /// <summary>由XML中创建风格对象. False when there is no native style or no XML.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool FromXML(string strXML) => GeoMapGlue.StyleFromXML(m_native, strXML);

        /// <summary>获取对象的XML格式. Empty when there is no native style or nothing comes back.</summary>
        public override unsafe string ToXML() => GeoMapGlue.StyleToXML(m_native);
    }

    public partial class ChartTheme
    {
        /// <summary>获取主题类型</summary>
        public override ThemeType Type => ThemeType.ChartTheme;

        /// <summary>Lets go of the typed view of the native theme and of the parent; the base theme owns the native object.</summary>
        private unsafe void disconnect()
        {
            m_ptNative = null;
            m_parent = null;
        }
    }

    public partial class GraduatedSymbolTheme
    {
        /// <summary>获取主题类型</summary>
        public override ThemeType Type => ThemeType.GraduatedSymbolTheme;

        /// <summary>Lets go of the typed view of the native theme and of the parent; the base theme owns the native object.</summary>
        private unsafe void disconnect()
        {
            m_ptNative = null;
            m_parent = null;
        }
    }

    public partial class ChartRender
    {
        /// <summary>Wraps a chart drawer that Create made; this object owns it.</summary>
        internal unsafe ChartRender(IntPtr handle)
        {
            m_native = new NativeChartHandle();
            m_native.op_Assign((CGChartRender*)handle.ToPointer());
        }
    }

    public partial class Color
    {
        /// <summary>A new colour of its own.</summary>
        public unsafe Color()
        {
            m_native = (CGColor*)Module1.@new((uint)sizeof(CGColor));
            m_bfree = true;
        }

        /// <summary>The red, green and blue parts of the colour, as R, G and B read them.</summary>
        public void GetRGB(out byte r, out byte g, out byte b)
        {
            r = R;
            g = G;
            b = B;
        }
    }

    public partial class CoordInfo
    {
        /// <summary>
        /// Writes this object into a native SGCoordInfo at ptr, the text styles at the same offsets
        /// PtrToStructure reads them from. A zero pointer writes nothing.
        /// </summary>
        public virtual unsafe void StructureToPtr(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                return;
            }
            SGCoordInfo* pValue = (SGCoordInfo*)ptr.ToPointer();
            pValue->Unit = this.Unit;
            pValue->Text = this.Text;
            pValue->Note = this.Note;
            pValue->SepX = this.SepX;
            pValue->SepY = this.SepY;
            pValue->DigitX = this.DigitX;
            pValue->DigitY = this.DigitY;
            CopyAnnInfo(m_anninfo, (byte*)ptr.ToPointer() + 10);
            CopyAnnInfo(m_infospe, (byte*)ptr.ToPointer() + 106);
            CopyAnnInfo(m_infozone, (byte*)ptr.ToPointer() + 58);
            pValue->SpeSpace = this.SpeSpace;
            pValue->InfoX = this.InfoX;
            pValue->InfoY = this.InfoY;
            pValue->Zone = this.Zone;
            pValue->Style = this.Style;
            pValue->Spe = this.Spe;
        }

        private static unsafe void CopyAnnInfo(TextAnnInfo info, byte* dest)
        {
            if (info == null || info.Handle == IntPtr.Zero)
            {
                return;
            }
            Module1.memcpy(dest, info.Handle.ToPointer(), (uint)sizeof(ANN_STR_INFO));
        }
    }

    public partial class DataCheck
    {
        /// <summary>Reads a named property of the checker; it keeps none.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool GetProperty(string name, out object value)
        {
            value = null;
            return false;
        }
    }

    public partial class Display
    {
        /// <summary>Reads a named property of the display; it keeps none, so value stays as given.</summary>
        protected virtual void GetProperty(string name, ref object value)
        {
        }
    }

    public partial class Document
    {
        /// <summary>A new, empty document of its own, with its own (empty) maps list; disposing it deletes it.</summary>
        public unsafe Document() : this(new IntPtr(Module1.DocumentCreate()), null)
        {
            m_isFree = true;
        }

        /// <summary>
        /// Undoes Init_Document_Setter_Getter: disconnects the events still subscribed, frees the
        /// callback handles and drops the parent and the delegates; deletes the document it created.
        /// </summary>
        private unsafe void Init_Document_Setter_Getter_Dispose()
        {
            if (m_native != null && m_listener != null)
            {
                CGEvents* events = (CGEvents*)((byte*)m_native + 12);
                if (m_CreatedDocument != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem + 7);
                if (m_OpenedDocument != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem + 8);
                if (m_ClosingDocument != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem + 9);
                if (m_ClosedDocument != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem + 10);
                if (m_SavedDocument != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem + 11);
                if (m_SavedAsDocumentEvent != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem + 12);
                if (m_PropertyChangedEvent != null) Module1.GeoEventsDisConnect(events, (GListener*)m_listener, global::EventType.emEvtDocumentItem - 16);
            }
            FreeHandle(ref m_hDelegateHandleCreateDoc);
            FreeHandle(ref m_hDelegateHandleOpenedDoc);
            FreeHandle(ref m_hDelegateHandleClosingDoc);
            FreeHandle(ref m_hDelegateHandleClosedDoc);
            FreeHandle(ref m_hDelegateHandleSavedDoc);
            FreeHandle(ref m_hDelegateHandleSavedAsDoc);
            FreeHandle(ref m_hDelegateHandleProperty);
            m_CreatedDocument = null;
            m_OpenedDocument = null;
            m_ClosingDocument = null;
            m_ClosedDocument = null;
            m_SavedDocument = null;
            m_SavedAsDocumentEvent = null;
            m_PropertyChangedEvent = null;
            m_parent = null;
            if (m_isFree && m_native != null)
            {
                Module1.DocumentDelete((CGDocument*)m_native);
                m_native = null;
            }
        }

        private static void FreeHandle(ref GCHandle handle)
        {
            if (handle.IsAllocated)
            {
                handle.Free();
            }
        }
    }

    public partial class ClosingDocumentEventArgs
    {
        /// <summary>Wraps the kernel's closing-document arguments for the time of the callback; they stay the kernel's.</summary>
        internal unsafe ClosingDocumentEventArgs(IntPtr handle)
        {
            m_native = new CommonEventArgsHandle();
            m_native.op_Assign((CGCommonEventArgs*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
    }

    public partial class EventEmitter
    {
        /// <summary>Lets go of the event source; it is the native object's, not this wrapper's.</summary>
        private unsafe void ReleaseNative()
        {
            m_native = null;
        }
    }

    /// <summary>A listener for a native event source: the handle of a native listener, which it owns.</summary>
    public class Listener : IDisposable
    {
        private unsafe GListener* m_native;

        /// <summary>A new native listener of its own.</summary>
        public unsafe Listener()
        {
            m_native = (GListener*)Module1.@new((uint)sizeof(GListener));
        }

        /// <summary>The native listener.</summary>
        public unsafe IntPtr Handle
        {
            get { return new IntPtr(m_native); }
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class FileOutput
    {
        /// <summary>Prints the file to a raster printer of the given kind: the kernel's print driver.</summary>
        private static unsafe void PrintToRasterFileByDll(IntPtr fileName, global::PrintStyle style)
        {
            Module1.PrintToRasterFileByDll((sbyte*)fileName.ToPointer(), style);
        }
    }

    public partial class Font
    {
        /// <summary>Frees the native font when this object owns it, and forgets it.</summary>
        private unsafe void UpDate() => HandleGlue.Release(m_bfree, ref m_native);
    }

    public partial class DataCanvas
    {
        private unsafe void FreeNative()
        {
            m_ptnative = null;
        }

        public override unsafe long DrawAnn(Dot dot, string text, TextAnnInfo info, string tag, string reserve)
        {
            return Canvas_Draw(m_native, 1, dot == null ? null : dot.Handle.ToPointer(), text, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        public override unsafe long DrawPnt(Dot dot, PntInfo info, string tag, string reserve)
        {
            return Canvas_Draw(m_native, 2, dot == null ? null : dot.Handle.ToPointer(), null, info == null ? null : (void*)info.Handle, tag, reserve);
        }

        public override unsafe long DrawReg(GeoPolygon poly, RegInfo info, string tag, string reserve)
        {
            return Canvas_Draw(m_native, 3, poly == null ? null : poly.Handle.ToPointer(), null, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        public override unsafe long DrawLin(GeoVarLine line, LinInfo info, string tag, string reserve)
        {
            return Canvas_Draw(m_native, 4, line == null ? null : line.Handle.ToPointer(), null, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        public override unsafe long DrawImageFile(Dot dot, string filename, ImageAnnInfo info, string tag, string reserve)
        {
            return Canvas_Draw(m_native, 5, dot == null ? null : dot.Handle.ToPointer(), filename, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        /// <summary>Hands one drawing to the native canvas, with its strings as ANSI copies; 0 with no canvas.</summary>
        internal static unsafe long Canvas_Draw(GCanvas* canvas, int kind, void* geometry, string text, void* info, string tag, string reserve)
        {
            if (canvas == null)
            {
                return 0;
            }
            sbyte* pText = text == null ? null : Module1.ManagedString2UnmanagedStringA(text);
            sbyte* pTag = tag == null ? null : Module1.ManagedString2UnmanagedStringA(tag);
            sbyte* pReserve = reserve == null ? null : Module1.ManagedString2UnmanagedStringA(reserve);
            long ret = Module1.GCanvas_Draw(canvas, kind, geometry, pText, info, pTag, pReserve);
            if (pText != null) Module1.free(pText);
            if (pTag != null) Module1.free(pTag);
            if (pReserve != null) Module1.free(pReserve);
            return ret;
        }
    }

    public partial class DisplayCanvas
    {
        private void FreeNative()
        {
        }

        public override unsafe long DrawAnn(Dot dot, string text, TextAnnInfo info, string tag, string reserve)
        {
            return DataCanvas.Canvas_Draw(m_native, 1, dot == null ? null : dot.Handle.ToPointer(), text, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        public override unsafe long DrawPnt(Dot dot, PntInfo info, string tag, string reserve)
        {
            return DataCanvas.Canvas_Draw(m_native, 2, dot == null ? null : dot.Handle.ToPointer(), null, info == null ? null : (void*)info.Handle, tag, reserve);
        }

        public override unsafe long DrawReg(GeoPolygon poly, RegInfo info, string tag, string reserve)
        {
            return DataCanvas.Canvas_Draw(m_native, 3, poly == null ? null : poly.Handle.ToPointer(), null, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        public override unsafe long DrawLin(GeoVarLine line, LinInfo info, string tag, string reserve)
        {
            return DataCanvas.Canvas_Draw(m_native, 4, line == null ? null : line.Handle.ToPointer(), null, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }

        public override unsafe long DrawImageFile(Dot dot, string filename, ImageAnnInfo info, string tag, string reserve)
        {
            return DataCanvas.Canvas_Draw(m_native, 5, dot == null ? null : dot.Handle.ToPointer(), filename, info == null ? null : info.Handle.ToPointer(), tag, reserve);
        }
    }

    public partial class GeoTileHDF
    {
        /// <summary>根据显示比例尺获取对应的地图比例尺: the kernel's conversion at the given screen resolution.</summary>
        public static unsafe double GetMapScaleByDisplayScale(SRefData srs, double displayScale, int dpi)
        {
            MAP_SRSstruct* pSrs = srs == null ? null : (MAP_SRSstruct*)srs.Handle.ToPointer();
            return Module1.GetMapScaleByDisplayScale(pSrs, displayScale, dpi);
        }

        /// <summary>
        /// The size, in map units, that one tile of tileWidth pixels covers at the given map scale: the
        /// kernel's computation in the units of srs.
        /// </summary>
        public static unsafe double CalcTileLogicSizeByMapScale(SRefData srs, int tileWidth, double mapScale, int dpi)
        {
            MAP_SRSstruct* pSrs = srs == null ? null : (MAP_SRSstruct*)srs.Handle.ToPointer();
            return Module1.CalcTileLogicSizeByMapScale(pSrs, tileWidth, mapScale, dpi);
        }

        /// <summary>根据地图比例尺获取对应的显示比例尺: the kernel's conversion at the given screen resolution.</summary>
        public static unsafe double GetDisplayScaleByMapScale(SRefData srs, double mapScale, int dpi)
        {
            MAP_SRSstruct* pSrs = srs == null ? null : (MAP_SRSstruct*)srs.Handle.ToPointer();
            return Module1.GetDisplayScaleByMapScale(pSrs, mapScale, dpi);
        }
    }

    public partial class GridImgInfo
    {
        private unsafe void FreeNativePointer()
        {
            if (m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }
    }

    public partial class GISEventArgs
    {
        /// <summary>Frees the native arguments when this object owns them, and forgets them.</summary>
        private unsafe void ReleaseNative()
        {
            if (m_isfree == 1 && m_native != null)
            {
                Module1.delete(m_native);
            }
            m_native = null;
        }
    }

    public partial class GroupLayer
    {
        /// <summary>Wraps a native group layer that it does not own.</summary>
        public unsafe GroupLayer(IntPtr handle, object parent) : base(handle, parent)
        {
            m_parent = parent;
        }

        /// <summary>For the kinds of group layer that set up their native layer themselves.</summary>
        protected GroupLayer() : base()
        {
        }
    }

    public partial class GroupLayerEventArgs
    {
        /// <summary>Wraps the kernel's group layer event arguments for the time of the callback.</summary>
        internal unsafe GroupLayerEventArgs(IntPtr handle)
        {
            m_native = new GroupLayerEventArgsHandle();
            m_native.op_Assign((CGGroupLayerEventArgs*)handle.ToPointer());
        }

        private MapLayer GetLayerInstance(IntPtr handle)
        {
            return MapLayer.GetLayerInstance(handle);
        }
    }

    public partial class GridImgInfo
    {
        /// <summary>New, empty grid image settings of their own.</summary>
        public unsafe GridImgInfo()
        {
            m_native = (Grid_Img_Info*)Module1.@new((uint)sizeof(Grid_Img_Info));
        }
    }

    public partial class GIFSymbol
    {
        /// <summary>A new GIF symbol of the given geometry type, owned by this wrapper.</summary>
        public unsafe GIFSymbol(SymbolGeomType geomType)
        {
            this.m_extnative = Module1.CGGIFSymbol_New((global::SymbolGeomType)geomType);
            this.NativeSymbol = (GSymbol*)this.m_extnative;
            this.m_bfree = true;
        }
    }

    public partial class MatrixCell
    {
        /// <summary>矩阵单元的类型: fixed by each kind of cell.</summary>
        public abstract CellType CellType { get; }

        /// <summary>The cell of the legend item this cell belongs to; a cell keeps no parent of its own.</summary>
        public virtual IMatrixCell Parent
        {
            get { return null; }
        }

        public virtual unsafe CellFormatType FormatType
        {
            get { return Cell == null ? CellFormatType.Unknown : (CellFormatType)Cell->FormatType; }
            set { if (Cell != null) Cell->FormatType = (int)value; }
        }

        public virtual unsafe bool IsDispCellFrame
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Cell != null && Cell->DispFrame != 0; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (Cell != null) Cell->DispFrame = value ? 1 : 0; }
        }

        public virtual unsafe int CellFrameClr
        {
            get { return Cell == null ? 0 : Cell->FrameClr; }
            set { if (Cell != null) Cell->FrameClr = value; }
        }

        public virtual unsafe double CellFrameWidth
        {
            get { return Cell == null ? 0.0 : Cell->FrameWidth; }
            set { if (Cell != null) Cell->FrameWidth = value; }
        }

        public virtual unsafe bool IsDispCellInterior
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Cell != null && Cell->DispInterior != 0; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (Cell != null) Cell->DispInterior = value ? 1 : 0; }
        }

        public virtual unsafe int CellInteriorClr
        {
            get { return Cell == null ? 0 : Cell->InteriorClr; }
            set { if (Cell != null) Cell->InteriorClr = value; }
        }

        private unsafe GMatrixCell* Cell
        {
            get { return (GMatrixCell*)m_native; }
        }
    }

    public partial class VectorLabel
    {
        /// <summary>标注类型, as the label was made; Unknown with no native label.</summary>
        public virtual unsafe LabelType Type
        {
            get { return Label == null ? LabelType.Unknown : (LabelType)Label->Type; }
        }

        public virtual unsafe bool Visible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return Label != null && Label->Visible != 0; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { if (Label != null) Label->Visible = value ? 1 : 0; }
        }

        public virtual unsafe string Name
        {
            get { return Label == null || Label->Name == null ? string.Empty : Module1.UnManagedString2ManagedStringA(Label->Name); }
            set
            {
                if (Label == null)
                {
                    return;
                }
                if (Label->Name != null)
                {
                    Module1.free(Label->Name);
                }
                Label->Name = value == null ? null : Module1.ManagedString2UnmanagedStringA(value);
            }
        }

        public virtual unsafe int Priority
        {
            get { return Label == null ? 0 : Label->Priority; }
            set { if (Label != null) Label->Priority = value; }
        }

        private unsafe GVectorLabel* Label
        {
            get { return (GVectorLabel*)m_native; }
        }
    }

    public partial class GroupElement
    {
        /// <summary>Wraps a native group element of a layout; the layout keeps it.</summary>
        public unsafe GroupElement(IntPtr handle, object parent) : base(handle, parent)
        {
            m_ptNative = (CGGroupElement*)handle.ToPointer();
        }
    }

    public partial class ElementSelectSet
    {
        /// <summary>Wraps the selected elements of a layout; the layout keeps them.</summary>
        public unsafe ElementSelectSet(IntPtr handle, object parent)
        {
            m_native = new SelectSetHandle((CGElementSelectSet*)handle.ToPointer());
            m_native.SetFreeFlag(false);
            m_parent = parent;
        }
    }

    public partial class BookMarks
    {
        /// <summary>Wraps the bookmark list of a map or layout; its owner keeps it.</summary>
        public unsafe BookMarks(IntPtr handle)
        {
            m_native = new BookMarksHandle();
            m_native.op_Assign((CGBookMarks*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
    }

    public partial class ElementEventArgs
    {
        /// <summary>Wraps the kernel's element event arguments for the time of the callback.</summary>
        public unsafe ElementEventArgs(IntPtr handle)
        {
            m_native = new ElementArgsHandle();
            m_native.op_Assign((CGElementArgs*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
    }

    public partial class ChangeElementOrderArgs
    {
        /// <summary>Wraps the kernel's element order event arguments for the time of the callback.</summary>
        public unsafe ChangeElementOrderArgs(IntPtr handle)
        {
            m_native = new ChangeElementOrderArgsHandle();
            m_native.op_Assign((CGChangeElementOrderArgs*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
    }

    public partial class ChartLegendInfo
    {
        /// <summary>Wraps a chart legend record that its chart keeps.</summary>
        public unsafe ChartLegendInfo(IntPtr handle)
        {
            m_native = new ChartLegendInfoHandle();
            m_native.op_Assign((SGChartLegendInfo*)handle.ToPointer());
            m_native.SetFreeFlag(false);
        }
    }

    public partial class Display
    {
        /// <summary>Wraps a display of a view; the view keeps it.</summary>
        public unsafe Display(IntPtr handle)
        {
            m_native = new DisplayHandle();
            m_native.op_Assign((CGDisplay*)handle.ToPointer());
            m_native.SetFreeFlag(false);
            m_device = new DisplayDeviceHandle();
            m_pTrans = new TransformationPtr();
        }

        /// <summary>Whether point symbols keep their pen width at every scale; false when there is no display.</summary>
        public unsafe bool FixedPntPenWidth
        {
            get { return (CGDisplay*)m_native != null && Module1.Display_GetFixedPntPenWidth(m_native) != 0; }
            set
            {
                if ((CGDisplay*)m_native != null)
                    Module1.Display_SetFixedPntPenWidth(m_native, value ? 1 : 0);
            }
        }

        /// <summary>Whether point symbols keep their size at every scale; false when there is no display.</summary>
        public unsafe bool FixedPntSize
        {
            get { return (CGDisplay*)m_native != null && Module1.Display_GetFixedPntSize(m_native) != 0; }
            set
            {
                if ((CGDisplay*)m_native != null)
                    Module1.Display_SetFixedPntSize(m_native, value ? 1 : 0);
            }
        }
    }

    public partial class GridStyle
    {
        /// <summary>Wraps a native grid style (see Style(IntPtr)).</summary>
        public unsafe GridStyle(IntPtr handle) : base(handle)
        {
            m_nativeex = (CGGridStyle*)handle.ToPointer();
        }
    }

    /// <summary>Shared bodies of the glue members above that differ only in the wrapper type.</summary>
    internal static unsafe class GeoMapGlue
    {
        /// <summary>A native copy of the decoration; zero when there is no decoration or no copy.</summary>
        internal static IntPtr CloneDecoration(void* typed, GDecoration* native)
        {
            if (typed == null)
                return IntPtr.Zero;
            return new IntPtr(Module1.DecorationClone(native));
        }

        /// <summary>The decoration's physical width and height; both 0 when there is no decoration.</summary>
        internal static int DecorationSize(void* typed, GDecoration* native, out double width, out double height)
        {
            double w = 0.0;
            double h = 0.0;
            int nRet = 0;
            if (typed != null)
                nRet = Module1.DecorationGetSize(native, &w, &h);
            width = w;
            height = h;
            return nRet;
        }

        /// <summary>Deletes the native decoration when the wrapper owns it; gives the ownership flag left after.</summary>
        internal static bool DeleteDecoration(bool isFree, void* typed, GDecoration* native)
        {
            if (!isFree || typed == null)
                return isFree;
            Module1.DecorationDelete(native);
            return false;
        }

        /// <summary>Whether the shape is drawn with a base line; false when there is no decoration.</summary>
        internal static bool ShapeHaveBaseLine(void* typed, GDecoration* native)
        {
            if (typed == null)
                return false;
            return Module1.DecorationShapeHaveBaseLine(native) > 0;
        }

        /// <summary>Reads a style from XML; false when there is no native style or no XML.</summary>
        internal static bool StyleFromXML(GStyle* native, string strXML)
        {
            if (native == null || strXML == null)
                return false;
            sbyte* pXml = Module1.ManagedString2UnmanagedStringA(strXML);
            int nRet = Module1.GStyle_FromXML(native, pXml);
            if (pXml != null)
                Module1.free(pXml);
            return nRet > 0;
        }

        /// <summary>The style as XML; empty when there is no native style or nothing comes back.</summary>
        internal static string StyleToXML(GStyle* native)
        {
            if (native == null)
                return string.Empty;
            sbyte* pXml = Module1.GStyle_ToXML(native);
            if (pXml == null)
                return string.Empty;
            return Module1.UnManagedString2ManagedStringA(pXml);
        }
    }
}
