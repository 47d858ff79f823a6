/*
 * Managed wrapper for a map frame decoration that forwards each operation to a Module1 function
 * through the m_nativeex pointer. Every method and property checks that pointer first; when it is
 * null, getters return false, 0, 0.0f or null without reaching native code, and setters do
 * nothing. Native results are integers where a value above zero means success, so a zero or
 * negative return becomes false or null. Struct queries allocate a managed info object and let the
 * native call fill the memory behind its Handle. Each get/set property pair shares one GetAndSet
 * function, and the extra argument selects the write.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: DecorationMapFrame
    /// <para>制图表要素图框要素类</para>
    /// </summary>
    public partial class DecorationMapFrame : Decoration
    {
        #region 内部变量
        /// <summary>
        /// Typed pointer to the native map frame, used by every member here and kept separate from
        /// the base class's m_native.
        /// </summary>
        unsafe private CGDecorationMapFrame* m_nativeex; // last buffer pointer
        #endregion

        #region IDisposable 成员
        /// <summary>
        /// Both branches run the same steps: this class's FreeInstance, then the base Dispose in a
        /// finally block, so the base cleanup still runs if FreeInstance throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                //托管代码
                try
                {
                    //清理托管资源
                    FreeInstance();
                }
                finally
                {
                    //托管代码
                    base.Dispose(disposing);
                }
            }
            else
            {
                //清理非托管资源
                try
                {
                    //清理非托管资源
                    FreeInstance();
                }
                finally
                {
                    //非托管代码
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取图框的地理定位状况
        /// </summary> 
        /// <returns>返回图框的地理定位状况（获取图框的地图投影信息）</returns>
        public unsafe RalteTec.GeoObjects.SpatialRef.SRefData GetSrs()
        {
            RalteTec.GeoObjects.SpatialRef.SRefData _srs = null;
            if (m_nativeex == null)
                return null;
            // The result object is created only after the null check, and the buffer behind its
            // Handle is the output target for the native call.
            _srs = new RalteTec.GeoObjects.SpatialRef.SRefData();
            MAP_SRSstruct* pRef;
            // Reinterprets the SRefData handle as the native spatial reference struct, so the
            // native call writes the projection data straight into it.
            pRef = (MAP_SRSstruct*)_srs.Handle.ToPointer();

            // A return of zero or less yields null instead of the SRefData object.
            if ((int)Module1.ECntDecorationMapFrameGetSrs(m_nativeex, pRef) <= 0)
                return null;
            return _srs;
        }

        /// <summary>
        /// 获取或设置地图比例尺（地图文档与实际地形图的缩小比例的分母）。
        /// <para>通过设置ScaleDenominator实现拉伸图框功能</para>
        /// </summary>
        public unsafe Int32 ScaleDenominator 
        {
            // Reads through the one-argument overload; 0 also comes back when no native frame
            // exists, so it cannot be told apart from a stored 0.
            get
            {
                if(m_nativeex!=null)
                    return (Module1.ECntDecorationMapFrameGetAndSetScale(m_nativeex));
                else 
                    return 0;
            }
            // Passing the value as a second argument makes the same native function store it; the
            // result is ignored, so a rejected value is not reported.
            set
            {

                if(m_nativeex!=null)
                    Module1.ECntDecorationMapFrameGetAndSetScale(m_nativeex,(int)value);
            }

        }
        /// <summary>
        /// 获取图框里外边线数
        /// </summary>
        public unsafe Int16 MarginLineNum
        {
            get
            {
                // The Int16 count from native code is passed through unchanged; margin indexes for
                // the other methods run from 0 to this count minus 1.
                if(m_nativeex!=null)
                    return Module1.ECntDecorationMapFrameGetMarginLineNum(m_nativeex);
                else
                    return 0;
            }
        }
        /// <summary>
        /// 删除图框指定的的里外边线
        /// </summary>
        /// <param name="margin">里外边线编号(0-里边线个数-1)</param>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveMarginLine(Int16 margin)
        {
            if (m_nativeex == null)
                return false;

            // The native integer is mapped to a Boolean: for example, 1 gives true, while 0 or -1
            // gives false.
            return Module1.ECntDecorationMapFrameRemoveMarginLine(m_nativeex, margin) > 0 ? true : false;
        }
        /// <summary>
        /// 删除所有的里外边线
        /// </summary>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean ClearMarginLine()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameClearMarginLine(m_nativeex) > 0 ? true : false;
        }
        /// <summary>
        /// 设置内图廓各边（左上右下）的相关信息，目前只使用了Note（图廓注记）
        /// </summary>
        /// <param name="left">左边的图廓注记</param>
        /// <param name="right">右边的图廓注记</param>
        /// <param name="top">上边的图廓注记</param>
        /// <param name="bottom">下边的图廓注记</param>
        /// <returns>是否操作成功</returns>
        public unsafe Boolean SetMarginEdgeNote(String left, String right, String top, String bottom)
        {
            if (m_nativeex == null)
                return false;

            // Each edge text is converted into its own native buffer before the call, and the
            // pointers are checked one by one when released below.
            SByte* pleft = Module1.ManagedString2UnmanagedStringA(left);
            SByte* pright = Module1.ManagedString2UnmanagedStringA(right);
            SByte* ptop = Module1.ManagedString2UnmanagedStringA(top);
            SByte* pbottom = Module1.ManagedString2UnmanagedStringA(bottom);

            // The buffers must stay alive until this call returns, which is why they are handed to
            // EFree only afterwards, whatever Ret is.
            Int32 Ret = Module1.ECntDecorationMapFrameSetMarginEdgeNote(m_nativeex, pleft, pright, ptop, pbottom);

            // 释放前置动作取得数据
            if (pleft != null)
                Module1.EFree((void*)pleft);
            // Every buffer is null-checked before EFree, so a conversion that returned null is not
            // passed on.
            if (pright != null)
                Module1.EFree((void*)pright);
            if (ptop != null)
                Module1.EFree((void*)ptop);
            if (pbottom != null)
                Module1.EFree((void*)pbottom);

            // Ret was captured before the buffers were released, so releasing them does not affect
            // the reported result.
            return Ret > 0 ? true : false;
        }
        /// <summary>
        /// 获取内图廓各边（左上右下）的图廓注记
        /// </summary>
        /// <param name="pos">边序号</param>
        /// <returns>该边的图廓注记</returns>
        public unsafe String GetMarginEdgeNote(Byte pos)
        {
            if (m_nativeex == null)
                return null;

            // The byte position is cast to sbyte, so values up to 127 pass unchanged, while 200,
            // for example, reaches native code as -56.
            SByte* pRet = Module1.ECntDecorationMapFrameGetMarginEdgeNote(m_nativeex, (sbyte)pos);
            // The returned native pointer is converted to a managed string; no EFree call follows
            // here, unlike the input buffers in SetMarginEdgeNote.
            return Module1.UnManagedString2ManagedStringA(pRet); ;
        }
        /// <summary>
        /// 获取图框内图廓注记的样式配置信息
        /// </summary>
        /// <returns>样式配置信息</returns>
        public unsafe RalteTec.GeoObjects.Info.TextAnnInfo GetMarginEdgeNoteInfo()
        {
            RalteTec.GeoObjects.Info.TextAnnInfo _info = null;
            if (m_nativeex == null)
                return null;
            _info = new RalteTec.GeoObjects.Info.TextAnnInfo();
            ANN_STR_INFO* pInfo;
            // The TextAnnInfo handle is reinterpreted as the native annotation struct, which the
            // native call fills in place.
            pInfo = (ANN_STR_INFO*)_info.Handle.ToPointer();

            // Zero or less from the native call turns into null instead of the info object.
            if ((int)Module1.ECntDecorationMapFrameGetMarginEdgeNoteInfo(m_nativeex, pInfo) <= 0)
                return null;
            return _info;

        }
        /// <summary>
        /// 删除图框内图廓注记
        /// </summary>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveMarginEdgeNote()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameRemoveMarginEdgeNote(m_nativeex) > 0 ? true : false;
        }
        /// <summary>
        /// 设置图框内图廓里外边线之间的间距
        /// </summary>
        /// <param name="margin">图框内的里外边线的序号</param>
        /// <param name="space">与该边线的间距(非该边线与下一边之间的间距)</param>
        /// <returns>是否设置成功</returns>
        public unsafe Boolean SetMarginSpace(Int16 margin, Single space)
        {
            if (m_nativeex == null)
                return false;

            // Margin and space are forwarded unchecked, so whether an out-of-range index fails is
            // decided natively; a zero or negative result becomes false.
            return Module1.ECntDecorationMapFrameSetMarginSpace(m_nativeex, margin, space) > 0 ? true : false;
        }
        /// <summary>
        /// 获取图框内图廓里外边线之间的间距
        /// </summary>
        /// <param name="margin">图框内的里外边线的序号</param>
        /// <returns>边线之间的间距</returns>
        public unsafe Single GetMarginSpace(Int16 margin)
        {
            // 0.0f doubles as the no-frame result, so it cannot be told apart from a stored gap of
            // zero.
            if (m_nativeex == null)
                return 0.0f;

            return Module1.ECntDecorationMapFrameGetMarginSpace(m_nativeex, margin);
        }
        /// <summary>
        /// 删除指定的里外边线的角线
        /// </summary>
        /// <param name="margin">里外边线的序号</param>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveMarginCornerLine(Int16 margin)
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameRemoveMarginCornerLine(m_nativeex, margin) > 0 ? true : false;
        }
        /// <summary>
        /// 清除所有的里外边线设置的角线
        /// </summary>
        /// <returns>是否清除成功</returns>
        public unsafe Boolean ClearMarginCornerLine()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameClearMarginCornerLine(m_nativeex) > 0 ? true : false;
        }
        /// <summary>
        /// 删除图框内图廓角线的注记
        /// </summary>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveMarginCornerNote()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameRemoveMarginCornerNote(m_nativeex) > 0 ? true : false;
        }
        /// <summary>
        /// 删除指定的里外边线的格网
        /// </summary>
        /// <param name="margin">里外边线的序号</param>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveMarginLace(Int16 margin)
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameRemoveMarginLace(m_nativeex, margin) > 0 ? true : false;
        }
        /// <summary>
        /// 清除所有的里外边线设置的格网
        /// </summary>
        /// <returns>是否清除成功</returns>
        public unsafe Boolean ClearMarginLace()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameClearMarginLace(m_nativeex) > 0 ? true : false;
        }
        /// <summary>
        /// 删除指定的里外边线内的格网
        /// </summary>
        /// <param name="margin">里外边线的序号</param>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveGrid(Int16 margin)
        {
            if (m_nativeex == null)
                return false;

            // Same result mapping as the other remove calls: only a positive native return counts
            // as success.
            return Module1.ECntDecorationMapFrameRemoveGrid(m_nativeex, margin)>0?true:false;
        }
        /// <summary>
        /// 清除所有的里外边线设置内的格网
        /// </summary>
        /// <returns>是否清除成功</returns>
        public unsafe Boolean ClearGrid()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameClearGrid(m_nativeex)>0?true:false;
        }
        /// <summary>
        /// 删除指定的里外边线的分幅
        /// </summary>
        /// <param name="margin">里外边线的序号</param>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveZone(Int16 margin)
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameRemoveZone(m_nativeex, margin)>0?true:false;
        }
        /// <summary>
        /// 清除所有的里外边线设置的分幅
        /// </summary>
        /// <returns>是否清除成功</returns>
        public unsafe Boolean ClearZone()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameClearZone(m_nativeex)>0?true:false;
        }
        /// <summary>
        /// 设置本图框是否需要图廓间注记布局
        /// </summary>
        /// <param name="bHave">本图框是否需要</param>
        /// <returns>是否设置成功</returns>
        public unsafe Boolean SetNeibor(Boolean bHave)
        {
            if (m_nativeex == null)
                return false;

            // The Boolean flag is passed straight to native code, and the return follows the rule
            // that only a positive value means success.
            return Module1.ECntDecorationMapFrameSetNeibor(m_nativeex, bHave) > 0 ? true : false;
        }
        /// <summary>
        /// 获取与本图框是否需要图廓间注记布局的状态
        /// </summary>
        /// <returns>是否需要注记布局</returns>
        public unsafe Boolean IsNeibor()
        {
            if (m_nativeex == null)
                return false;
            Byte ret;
            // Convert.ToInt32 normalises the native return to an int before the sign test; for
            // example, 3 gives true, and 0 or -2 gives false.
            Int32 tmpret = Convert.ToInt32(Module1.ECntDecorationMapFrameIsNeibor(m_nativeex) );
            if (tmpret > 0)
                ret = 1;
            else
                ret = 0;
            // The intermediate byte is 1 or 0, which Convert.ToBoolean turns into true or false.
            return Convert.ToBoolean(ret);
        }
        /// <summary>
        /// 删除磁北线
        /// </summary>
        /// <returns>是否删除成功</returns>
        public unsafe Boolean RemoveMagNorthLine()
        {
            if (m_nativeex == null)
                return false;

            return Module1.ECntDecorationMapFrameRemoveMagNorthLine(m_nativeex)>0?true:false;
        }

        /// <summary>
        /// 获取或设置经纬度范围的表达方式
        /// <para> 0：经纬度分而制之表示,圆弧度数格式,不按照分数、秒数的由小至大按60计算进位；</para>
        /// <para> 1：经纬度分而制之表示,圆弧分数格式,不按照秒数的由小至大按60计算进位；</para>
        /// <para> 2：经纬度分而制之表示,圆弧秒数格式,按照秒数的由小至大按60计算进位；</para>
        /// <para> 3：经纬度数值的小数位数表示</para>
        /// </summary>
        public unsafe Byte OriginFlag
        {
            get
            {
                // The native return is cast to Byte; for the documented codes 0 to 3 this is a
                // plain copy.
                if (m_nativeex != null)
                    return (Byte)Module1.ECntDecorationMapFrameGetAndSetOriginFlag(m_nativeex);
                else
                    return 0;
            }
            set
            {
                // The byte is cast to sbyte, so codes 0 to 127 pass unchanged and larger values
                // arrive negative; for example, 200 arrives as -56.
                if (m_nativeex != null)
                    Module1.ECntDecorationMapFrameGetAndSetOriginFlag(m_nativeex, (sbyte)value);
            }
        }
        /// <summary>
        /// 获取或设置方位角注记方式
        /// <para> 0：在经纬度边线附近根据经纬度范围表达方式计算并注记；</para>
        /// <para> 1：在经纬度边线附近仅注记270、90</para>
        /// </summary>
        public unsafe Byte AngleFlag
        {
            get
            {
                // Same cast pattern as OriginFlag, with codes 0 and 1 documented.
                if (m_nativeex != null)
                    return (Byte)Module1.ECntDecorationMapFrameGetAndSetAngleFlag(m_nativeex);
                else
                    return 0;
            }
            set
            {
                if (m_nativeex != null)
                    Module1.ECntDecorationMapFrameGetAndSetAngleFlag(m_nativeex, (sbyte)value);
            }
        }
        /// <summary>
        /// 清理所有的图廓信息
        /// </summary>
        /// <returns>是否清除成功</returns>
        public unsafe Boolean ClearInfo()
        {
            if (m_nativeex == null)
                return false;

            // One native call resets all frame information at once; a positive result means
            // success.
            return Module1.ECntDecorationMapFrameClearInfo(m_nativeex)>0?true:false;
        }
        /// <summary>
        /// 设置投影网格密度（经度、纬度）
        /// </summary>
        /// <param name="lonDen">经度投影网格密度</param>
        /// <param name="latDen">纬度投影网格密度</param>
        /// <returns>是否设置成功</returns>
        public unsafe Boolean SetProjDen(Double lonDen, Double latDen)
        {
            if (m_nativeex == null)
                return false;

            // Both densities are forwarded as doubles with no range check here.
            return Module1.ECntDecorationMapFrameSetProjDen(m_nativeex, lonDen, latDen)>0?true:false;
        }
    }
}
