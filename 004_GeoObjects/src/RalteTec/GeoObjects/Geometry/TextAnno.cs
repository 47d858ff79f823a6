/*
 * Wraps a native text annotation record held in m_native and caches m_pTextInfo, a pointer to that
 * record's text-info block, which Height, Width and GetAnnInfo read through. The pointer must be
 * re-read from the record whenever the record is created, adopted or replaced, as the
 * constructors, SetAnnInfo and Clone do. Several members first check m_native and return null or
 * false, or do nothing, when it is null. Clone, emptying and projection changes work on the record
 * through Module1 calls, with the anchor dot handled separately through the base AnchorDot
 * property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 实体类,用于处理文本标注对象,该类继承自 RalteTec.GeoObjects.Geometry.GeoAnno抽象类
    /// </summary>
    public partial class TextAnno:GeoAnno //IGeoAnno(文本标注)
    {
        /// <summary>
        /// Points into the native record's text-info block, not into managed memory; it is null
        /// when there is no record.
        /// </summary>
        unsafe ANN_STR_INFO* m_pTextInfo;

        /// <summary>
        /// 构造函数：创建新的文本标注，本地数据由基类创建并由当前对象拥有
        /// </summary>
        public unsafe TextAnno()
        {
            // Takes the pointer from the record the base constructor created, so a new object
            // starts with its own record.
            m_pTextInfo = (ANN_STR_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(this.m_native));
        }

        /// <summary>
        /// 根据传入的指针构造TextAnno实体类
        /// </summary>
        /// <param name="handle">源文本标注类型指针</param>
        public unsafe TextAnno(IntPtr handle):base()
        {
            try
            {
                // Destroys the record that base() just made, so after the assignment below the
                // wrapper holds only the caller's record.
                if ((CAnnDat*)(this.m_native) != null)
                {
                    this.m_native.Destroy();
                }
                this.m_native.op_Assign((CAnnDat*)(handle.ToPointer()));
                this.m_native.SetFreeFlag(false);

                // With a zero handle the record becomes null, so this block is skipped and
                // m_pTextInfo stays null.
                if ((CAnnDat*)(this.m_native) != null)
                {
                    ANN_STR_INFO* pTextInfo = null; //文本类型
                    pTextInfo = (ANN_STR_INFO*)(Module1.avu(AnnDataHandle.op_MemberSelection(m_native)));
                    this.m_pTextInfo = pTextInfo;
                }
            }
            catch
            {
                // Releases whatever the base constructor or the assignment left behind before the
                // exception reaches the caller.
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// 获取文本标注类型
        /// </summary>
        public override AnnType AnnType
        {
            get
            {
                return  AnnType.Text;
            }
        }
        /// <summary>
        /// 文本标注高度
        /// </summary>
        public unsafe float Height
        {
            get 
            {
                float value = 0;
                // With no text-info pointer, reads return 0 and the setter below does nothing;
                // Width follows the same rule.
                if (m_pTextInfo != null)
                {
                    value = m_pTextInfo->height;
                }
                else
                {
                    value = 0.0f;
                }
                return value;
            }
            set 
            {
                if (m_pTextInfo != null)
                {
                    m_pTextInfo->height = value;
                }
            }
        }

        /// <summary>
        /// 文本标注宽度
        /// </summary>
        public unsafe float Width
        {
            get
            {
                float value = 0;
                if (m_pTextInfo != null)
                {
                    value = this.m_pTextInfo->width;
                }
                else
                {
                    value = 0.0f;
                }
                return value;
            }
            set 
            {
                if (m_pTextInfo != null)
                {
                    m_pTextInfo->width = value;
                }
            }
        }

        public virtual unsafe Info.AnnInfo GetAnnInfo()
        {

            // Returns null only when there is no record; otherwise the caller gets the result of
            // TextAnnInfo.Clone, not the wrapper built over the record's memory.
            if ((CAnnDat*)(m_native) == null)
            {
                return null;
            }
            IntPtr infoPtr = new IntPtr(m_pTextInfo);
            return (Info.AnnInfo)new Info.TextAnnInfo(infoPtr).Clone();

        }
        public virtual unsafe void SetAnnInfo(Info.AnnInfo newVal)
        {
            // Does nothing when either the record or newVal is null; otherwise newVal.Handle is
            // cast and passed straight to the native setter, so it must point at a text-info
            // block.
            if ((CAnnDat*)(m_native) != null && newVal != null)
            {
                ANN_STR_INFO* pTextInfo = null;
                IntPtr infoPtr = newVal.Handle;
                pTextInfo = (ANN_STR_INFO*)(infoPtr.ToPointer());
                // The cached pointer is read back from the native record, so Height and Width
                // read and write the record, not the caller's buffer.
                Module1.gsv_SetANNINF(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)pTextInfo);
                m_pTextInfo = (ANN_STR_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(m_native));
            }
        }

        /// <summary>
        /// 判断是否为空实体
        /// </summary>
        public override unsafe bool IsEmpty
        {
            [return: MarshalAs(UnmanagedType.I1)]
            get 
            {
                // A null record reports false, not empty; otherwise the avz length decides, so 0
                // gives true and 5 gives false.
                if ((CAnnDat*)(m_native) != null)
                {
                    int len = Module1.avz(AnnDataHandle.op_MemberSelection(m_native));
                    if (len <= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 将实体置为空
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public override unsafe bool Empty()
        {
            // Returns false only when there is no record; past this check it returns true even if
            // the info pointer below is null.
            if ((CAnnDat*)(m_native) == null)
            {
                return false;
            }

            GeoAnno geoAnno = this;

            if (geoAnno == null)
            {
                return false;
            }

            Dot anchorDot = new Dot();
            if (anchorDot == null)
            {
                return false;
            }

            anchorDot.X = -1.79769313486232e+307;
            anchorDot.Y = -1.79769313486232e+307;

            // The anchor is stored through the base AnchorDot property, which is separate from the
            // text-info block cleared below.
            geoAnno.AnchorDot = anchorDot;

            ANN_STR_INFO* info = null;
            info = (ANN_STR_INFO*)(Module1.avu(AnnDataHandle.op_MemberSelection(m_native)));
            if (info != null)
            {
                // Writes 48 zero bytes from a fresh managed array over the start of the text-info
                // block.
                System.Runtime.InteropServices.Marshal.Copy(new byte[48], 0, new System.IntPtr((void*)info), 48);
            }

            return true;
        }

        /// <summary>
        /// 克隆当前文本标注实体类
        /// </summary>
        /// <returns>新的文本标注实体类</returns>
        public override unsafe IGeometry Clone()
        {
            if ((CAnnDat*)(m_native) == null)
            {
                return null;
            }

            IGeometry newTxtAnno = null;
            // The default constructor gives the clone its own record, which avw then fills, taking
            // the clone's record first and this one's second.
            TextAnno txtAnno = new TextAnno();
            GeoAnno geoAnno = this;
            if (txtAnno == null)
            {
                return null;
            }

            Module1.avw((CAnnDat*)(txtAnno.m_native), (CAnnDat*)m_native);

            // The clone takes its text-info pointer from its own native record.
            txtAnno.m_pTextInfo = (ANN_STR_INFO*)Module1.avu(AnnDataHandle.op_MemberSelection(txtAnno.m_native));

            // The anchor is copied separately through AnchorDot, after the native copy and the
            // pointer refresh.
            txtAnno.AnchorDot = geoAnno.AnchorDot;

            newTxtAnno = txtAnno;
            return newTxtAnno;
        }

        /// <summary>
        /// 转换投影
        /// </summary>
        /// <param name="srsSref">当然投影参数</param>
        ///  <param name="desSref">目标投影参数</param>
        ///  <param name="param">椭球体3、7、12参数</param>
        /// <returns>串结果IGeometry实体类</returns>
        public override unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param)
        {
            IGeometry geo = null;
            // A missing reference returns null without touching the record; otherwise the result
            // arrives through the ref argument.
            if (srsSref == null || desSref == null)
            {
                return null;
            }
            geo = null;
            GeoAnno annoGeo = this;
            Dot anchorDot = annoGeo.AnchorDot;
            // Passes the anchor, the record and AnnType.Text; geo stays null unless gma_TransSRS
            // sets it, so a null return is possible even when both references are given.
            Module1.gma_TransSRS(anchorDot, (CAnnDat*)(this.m_native), srsSref, desSref, param, AnnType.Text, ref geo);
            return geo;
        }

        /// <summary>
        /// 转换投影
        /// </summary>
        /// <param name="srsSref">当然投影参数</param>
        ///  <param name="desSref">目标投影参数</param>
        /// <returns>串结果IGeometry实体类</returns>
        public override unsafe IGeometry TransSRS(SRefData srsSref, SRefData desSref)
        {
            IGeometry geo = null;
            if (srsSref == null || desSref == null)
            {
                return null;
            }
            geo = null;
            GeoAnno annoGeo = this;
            Dot anchorDot = annoGeo.AnchorDot;
            // Same as the overload above, but without ElpTransParam.
            Module1.gma_TransSRS(anchorDot,(CAnnDat*)(m_native), srsSref, desSref, AnnType.Text, ref geo);
            return geo;
        }
    }
}
