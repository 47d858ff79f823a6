/*
 * Drives a native mosaic engine whose handle is created in the constructor and kept as an int.
 * Each public method checks that handle and, where it takes a position, checks it against the
 * engine's current source-image count before calling the native library. Alongside the engine's
 * list, m_ColorCorList holds one ColorCorStru per added image. These entries are matched to engine
 * entries by dataset handle pointer rather than by index, so reordering the engine list never
 * needs to touch it. Public methods return 1 on success and 0 on failure, whereas the native calls
 * treat 0 as success. ReleaseMosaic frees the engine, after which the other public methods return
 * 0.
 */
using System;
using System.Collections.Generic;
using RalteTec.RasCommonObj;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 图像镶嵌类
    /// </summary>
    public class RasMosaic
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RasMosaic()
        {
            m_ImgMosaicEngine = 0;
            m_DstBandNum = 0;

            m_MosaicPolygon = null;
            m_ColorCorList = null;
            m_LoadRasImgs = null;
            m_bLoadPrj = false;

            m_ColorCorList = new List<ColorCorStru>();

            // If the native engine cannot be created the handle stays 0, and every public method
            // except ReleaseMosaic then fails with 0.
            m_ImgMosaicEngine = Module1.msCreateMosaicEngine();
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public int ReleaseMosaic()
        {
            // Zeroing the handle makes a second ReleaseMosaic harmless and turns every other
            // public method into a failure.
            if (m_ImgMosaicEngine != 0)
            {
                Module1.msReleaseMosaicEngine(m_ImgMosaicEngine);
                m_ImgMosaicEngine = 0;
            }

            // The datasets in m_LoadRasImgs are closed only when m_bLoadPrj is set; null entries
            // are skipped.
            if (m_bLoadPrj && (m_LoadRasImgs != null))
            {
                for (int i = 0; i < m_LoadRasImgs.Length; i++)
                {
                    if (m_LoadRasImgs[i] != null)
                    {
                        m_LoadRasImgs[i].Close();
                    }
                }
            }

            // Always reports success, even if there was nothing to release.
            return 1;
        }

        /// <summary>
        /// 添加影像到镶嵌列表
        /// </summary>
        /// <param name="ImgArray">影像集合</param>
        /// <returns>添加状态</returns>
        /// <remarks>功能：添加影像到镶嵌列表(适用于镶嵌前第一次添加影像)</remarks>
        public int AddImgs(RasterDataSet[] ImgArray)
        {
            // A null or empty array fails before anything is appended.
            if (m_ImgMosaicEngine == 0 || ImgArray == null || ImgArray.Length < 1)
                return 0;

            int nRet = -1;
            int nCount = 0;
            ColorCorStru fqValue = null;

            nCount = ImgArray.Length;
            for (int i = 0; i < nCount; i++)
            {
                unsafe
                {
                    // Images are appended in array order. The first image the engine rejects stops
                    // the loop with 0, but images appended before it remain in both the engine and
                    // the colour list.
                    nRet = Module1.msAppendSrcImageToList(m_ImgMosaicEngine, ImgArray[i].Handle.ToPointer());
                }

                if (nRet != 0)
                    return 0;

                // A colour entry is created only after the engine accepted the image, which keeps
                // the two lists in step.
                fqValue = new ColorCorStru(ImgArray[i]);
                m_ColorCorList.Add(fqValue);
            }

            return 1;
        }

        /// <summary>
        /// 获取当前的镶嵌影像个数
        /// </summary>
        /// <returns>影像个数</returns>
        /// <remarks>功能：获取当前的镶嵌影像个数(镶嵌之前)</remarks>
        public int GetImgsCount(ref int ImgNums)
        {
            if (m_ImgMosaicEngine == 0)
                return 0;

            // The count is written only when the engine exists; on failure ImgNums keeps its
            // previous value.
            ImgNums = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);

            return 1;
        }

        /// <summary>
        /// 删除影像列表中所有影像
        /// </summary>
        /// <remarks>功能：删除影像列表中所有影像</remarks>
        public int DeleteAllImgs()
        {
            if (m_ImgMosaicEngine == 0)
                return 0;

            // Both lists are cleared together so that no colour entry outlives its image.
            Module1.msClearSrcImageList(m_ImgMosaicEngine);
            m_ColorCorList.Clear();

            return 1;
        }

        /// <summary>
        /// 添加一幅影像
        /// </summary>
        /// <param name="RasImg">待镶嵌的单幅影像</param>
        /// <returns>添加状态</returns>
        /// <remarks>功能：添加一幅影像(免预览情况下，动态添加一幅图像)</remarks>
        public int AddOneImg(RasterDataSet RasImg)
        {
            if (m_ImgMosaicEngine == 0 || RasImg == null)
                return 0;

            int nRet = -1;
            unsafe
            {
                void* pImg = null;

                // A null dataset handle returns -1 here, not 0.
                pImg = RasImg.Handle.ToPointer();
                if (pImg == null)
                    return (nRet);

                nRet = Module1.msAppendSrcImageToList(m_ImgMosaicEngine, pImg);
            }

            // The colour entry is added whether or not the native append succeeded; only the
            // return value reflects the native result.
            ColorCorStru fqValue = null;
            fqValue = new ColorCorStru(RasImg);
            m_ColorCorList.Add(fqValue);

            if (nRet == 0)
                return (1);
            return (0);
        }

        /// <summary>
        /// 在指定位置插入一幅影像
        /// </summary>
        /// <param name="pos">位置</param>
        /// <param name="RasImg">影像数据集</param>
        /// <returns>插入状态</returns>
        /// <remarks>功能：在指定位置插入一幅影像(免预览情况下，动态添加一幅图像)</remarks>
        public int InsertOneImg(int pos, RasterDataSet RasImg)
        {
            if (m_ImgMosaicEngine == 0 || RasImg == null || pos < 0)
                return 0;

            int nRet = -1;
            unsafe
            {
                void* pImg = null;
                int SrcImgNum = 0;

                SrcImgNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);

                // pos equal to the current count is allowed and inserts at the end. A larger pos
                // returns -1 without changing anything.
                if (pos > SrcImgNum)
                    return nRet;

                pImg = RasImg.Handle.ToPointer();
                if (pImg == null)
                    return (nRet);

                nRet = Module1.msInsertSrcImageToList(m_ImgMosaicEngine, pImg, pos);
            }

            ColorCorStru fqValue = null;
            fqValue = new ColorCorStru(RasImg);
            // The colour entry goes to the end of m_ColorCorList, not to pos. Lookups in that list
            // compare dataset handles, so its order does not matter.
            m_ColorCorList.Add(fqValue);

            if (nRet == 0)
                return (1);
            return (0);
        }

        /// <summary>
        /// 向上移动影像
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <returns>移动状态</returns>
        /// <remarks>功能：移动影像顺序(向图像列表源头移动)</remarks>
        public int MoveUpImg(int pos)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;
            // Position 0 is already the head, so this counts as success with no native call.
            if (pos == 0)
                return 1;

            int nSrcImgNum = 0;
            unsafe
            {
                int nSrcIndex_1 = 0, nSrcIndex_2 = 0;
                void* lphFDataSet_1 = null, lphFDataSet_2 = null;

                nSrcImgNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (pos >= nSrcImgNum)
                    return 0;
                // Entries are looked up by index (0 means no entry), their datasets are read, and
                // the datasets are written back in swapped order. For example, list A B C with
                // MoveUpImg(2) becomes A C B.
                nSrcIndex_1 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcIndex_1 == 0)
                    return 0;

                nSrcIndex_2 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos - 1);
                if (nSrcIndex_2 == 0)
                    return 0;

                lphFDataSet_1 = Module1.msGetDatasetFromSrcImg(nSrcIndex_1);
                if (lphFDataSet_1 == null)
                    return 0;

                lphFDataSet_2 = Module1.msGetDatasetFromSrcImg(nSrcIndex_2);
                if (lphFDataSet_2 == null)
                    return 0;

                // Both writes are needed to complete the swap; the results of the update calls are
                // not checked.
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_1, pos - 1);
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_2, pos);
            }

            return 1;
        }

        /// <summary>
        /// 向下移动影像
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <returns>移动状态</returns>
        /// <remarks>功能：移动影像顺序(向图像列表末尾移动)</remarks>
        public int MoveDownImg(int pos)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            int nSrcImgNum = 0;
            unsafe
            {
                int nSrcIndex_1 = 0, nSrcIndex_2 = 0;
                void* lphFDataSet_1 = null, lphFDataSet_2 = null;

                nSrcImgNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                // The last position returns 0 here, while MoveImgToBottom returns 1 for the same
                // case. An empty list also fails at the next check, since any pos >= 0 is >= 0.
                if (pos == nSrcImgNum - 1)
                    return 0;
                if (pos >= nSrcImgNum)
                    return 0;
                nSrcIndex_1 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcIndex_1 == 0)
                    return 0;

                nSrcIndex_2 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos + 1);
                if (nSrcIndex_2 == 0)
                    return 0;

                lphFDataSet_1 = Module1.msGetDatasetFromSrcImg(nSrcIndex_1);
                if (lphFDataSet_1 == null)
                    return 0;

                lphFDataSet_2 = Module1.msGetDatasetFromSrcImg(nSrcIndex_2);
                if (lphFDataSet_1 == null)
                    return 0;

                // Swaps pos with the entry after it. For example, A B C with MoveDownImg(0)
                // becomes B A C.
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_2, pos);
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_1, pos + 1);
            }

            return 1;
        }

        /// <summary>
        /// 将指定影像移动到列表头
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <returns>移动状态</returns>
        /// <remarks>功能：移动影像顺序(移动到图像列表头部)</remarks>
        public int MoveImgToTop(int pos)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;
            // An image already at the head counts as success.
            if (pos == 0)
                return 1;

            int nSrcImgNum = 0;
            unsafe
            {
                int nSrcIndex_1 = 0, nSrcIndex_2 = 0;
                void* lphFDataSet_1 = null, lphFDataSet_2 = null;

                nSrcImgNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (pos >= nSrcImgNum)
                    return 0;
                nSrcIndex_1 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcIndex_1 == 0)
                    return 0;

                nSrcIndex_2 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, 0);
                if (nSrcIndex_2 == 0)
                    return 0;

                lphFDataSet_1 = Module1.msGetDatasetFromSrcImg(nSrcIndex_1);
                if (lphFDataSet_1 == null)
                    return 0;

                lphFDataSet_2 = Module1.msGetDatasetFromSrcImg(nSrcIndex_2);
                if (lphFDataSet_2 == null)
                    return 0;

                // This is a swap with the head, not a shift. For example, A B C D with
                // MoveImgToTop(2) becomes C B A D.
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_1, 0);
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_2, pos);
            }

            return 1;
        }

        /// <summary>
        /// 将指定影像移动到列表尾
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <returns>移动状态</returns>
        /// <remarks>功能：移动影像顺序(移动到图像列表尾部)</remarks>
        public int MoveImgToBottom(int pos)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            int nSrcImgNum = 0;
            // The count is read before the unsafe block so that an image already last can return 1
            // straight away.
            nSrcImgNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);

            if (pos == nSrcImgNum - 1)
                return 1;
            if (pos >= nSrcImgNum)
                return 0;

            unsafe
            {
                int nSrcIndex_1 = 0, nSrcIndex_2 = 0;
                void* lphFDataSet_1 = null, lphFDataSet_2 = null;

                nSrcIndex_1 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcIndex_1 == 0)
                    return 0;

                nSrcIndex_2 = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, nSrcImgNum - 1);
                if (nSrcIndex_2 == 0)
                    return 0;

                lphFDataSet_1 = Module1.msGetDatasetFromSrcImg(nSrcIndex_1);
                if (lphFDataSet_1 == null)
                    return 0;

                lphFDataSet_2 = Module1.msGetDatasetFromSrcImg(nSrcIndex_2);
                if (lphFDataSet_2 == null)
                    return 0;

                // This swaps with the last entry. For example, A B C D with MoveImgToBottom(1)
                // becomes A D C B.
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_1, nSrcImgNum - 1);
                Module1.msUpdateSrcImageInList(m_ImgMosaicEngine, lphFDataSet_2, pos);
            }

            return 1;
        }

        /// <summary>
        /// 删除指定影像
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <returns>删除状态</returns>
        /// <remarks>功能：删除指定影像(镶嵌之前)</remarks>
        public int DeleteOneImg(int pos)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;
            int nSrcNum = 0;
            unsafe
            {
                int nSrcimg = 0;
                void* pDataSet = null;

                nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (pos >= nSrcNum)
                    return 0;

                nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                // The dataset pointer is read before the entry is deleted, because it is needed
                // afterwards to find the matching colour entry.
                pDataSet = Module1.msGetDatasetFromSrcImg(nSrcimg);
                if (pDataSet == null)
                    return 0;

                int nRet = Module1.msDeleteSrcImageFromList(m_ImgMosaicEngine, pos);

                if (nRet != 0)
                    return 0;

                // Only the first colour entry whose source dataset handle matches is removed. If
                // nothing matches, the colour list is left as is and the method still returns 1.
                for (int i = 0; i < m_ColorCorList.Count; i++)
                {
                    if (pDataSet == m_ColorCorList[i].SrcDataSet.Handle.ToPointer())
                    {
                        m_ColorCorList.RemoveAt(i);
                        break;
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// 获取指定影像
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="RasImg">影像数据集</param>
        /// <returns>获取状态</returns>
        /// <remarks>功能：获取指定影像(镶嵌之前)</remarks>
        public int GetImg(int pos, out RasterDataSet RasImg)
        {
            RasImg = null;

            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
            if (pos >= nSrcNum)
                return 0;

            int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
            if (nSrcimg == 0)
                return 0;

            unsafe
            {
                void* pDataSet = null;

                pDataSet = Module1.msGetDatasetFromSrcImg(nSrcimg);
                if (pDataSet == null)
                    return 0;
                IntPtr p = new IntPtr(pDataSet);
                // The engine's dataset pointer is wrapped in a new RasterDataSet object for the
                // caller.
                RasImg = new RasterDataSet(p);
            }

            return 1;
        }

        /// <summary>
        /// 获取指定影像的镶嵌范围
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="BoundPolygon">影像有效边界</param>
        /// <returns>获取状态</returns>
        /// <remarks>功能：获取指定影像的有效范围(镶嵌预览时才能获取)</remarks>
        public int GetImgBoundary(int pos, out GeoPolygon BoundPolygon)
        {
            BoundPolygon = null;
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;
            unsafe
            {
                // The polygon is created before pos is checked, so after any later failure the out
                // parameter holds this new polygon rather than null.
                BoundPolygon = new GeoPolygon();
                CAnyPolygon* pAnyPolygon = (CAnyPolygon*)BoundPolygon.Handle.ToPointer();

                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                CPolygon* pPolygon = null;

                pPolygon = Module1.msGetSrcImgBoundary(nSrcimg);
                if (pPolygon == null)
                    return 0;

                // The engine's boundary is written into the native polygon behind BoundPolygon.
                Module1.CPolygon2CAnyPolygon(pAnyPolygon, pPolygon);
            }
            return 1;
        }

        /// <summary>
        /// 获取指定影像设置的镶嵌方法
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="MosaicMehhod">镶嵌方法</param>
        /// <returns>获取状态</returns>
        /// <remarks>功能：获取指定影像设置的镶嵌方法(镶嵌预览/图像镶嵌时才能获取)</remarks>
        public int GetMosaicMethod(int pos, ref RasMosaicMethod MosaicMehhod)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                // Native codes 0 to 5 map to the enum; note that 4 is CUTFEA and 5 is CUT. Any
                // other code is read as TOP.
                byte method = Module1.msGetMosaicFunction(nSrcimg);
                switch (method)
                {
                    case 0:
                        MosaicMehhod = RasMosaicMethod.OVERLAY_FUNC_TOP_METHOD;
                        break;
                    case 1:
                        MosaicMehhod = RasMosaicMethod.OVERLAY_FUNC_MAX_METHOD;
                        break;
                    case 2:
                        MosaicMehhod = RasMosaicMethod.OVERLAY_FUNC_MIN_METHOD;
                        break;
                    case 3:
                        MosaicMehhod = RasMosaicMethod.OVERLAY_FUNC_AVR_METHOD;
                        break;
                    case 4:
                        MosaicMehhod = RasMosaicMethod.CUTLINE_FUNC_CUTFEA_METHOD;
                        break;
                    case 5:
                        MosaicMehhod = RasMosaicMethod.CUTLINE_FUNC_CUT_METHOD;
                        break;
                    default:
                        MosaicMehhod = RasMosaicMethod.OVERLAY_FUNC_TOP_METHOD;
                        break;
                }
            }

            return 1;
        }

        /// <summary>
        /// 设置指定影像设置的镶嵌方法
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="MosaicMehhod">镶嵌方法</param>
        /// <returns>设置状态</returns>
        /// <remarks>功能：设置镶嵌方法(镶嵌预览/图像镶嵌时才能设置)</remarks>
        public int SetMosaicMethod(int pos, RasMosaicMethod MosaicMehhod)
        {
            byte method;
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                // Reverse of the mapping in GetMosaicMethod. An enum value not listed here is
                // stored as code 0.
                switch (MosaicMehhod)
                {
                    case RasMosaicMethod.OVERLAY_FUNC_TOP_METHOD:
                        method = 0;
                        break;
                    case RasMosaicMethod.OVERLAY_FUNC_MAX_METHOD:
                        method = 1;
                        break;
                    case RasMosaicMethod.OVERLAY_FUNC_MIN_METHOD:
                        method = 2;
                        break;
                    case RasMosaicMethod.OVERLAY_FUNC_AVR_METHOD:
                        method = 3;
                        break;
                    case RasMosaicMethod.CUTLINE_FUNC_CUT_METHOD:
                        method = 5;
                        break;
                    case RasMosaicMethod.CUTLINE_FUNC_CUTFEA_METHOD:
                        method = 4;
                        break;
                    default:
                        method = 0;
                        break;
                }

                Module1.msSetMosaicFunction(nSrcimg, method);
            }

            return 1;
        }

        /// <summary>
        /// 设置镶嵌区域
        /// </summary>
        /// <param name="BoundPolygon">镶嵌区域</param>
        /// <returns>设置状态</returns>
        /// <remarks>功能：设置镶嵌区域(镶嵌预览/图像镶嵌均可)</remarks>
        public int SetMosaicPolygon(GeoPolygon BoundPolygon)
        {
            if (m_ImgMosaicEngine == 0)
                return 0;

            // Only a Clone is kept in m_MosaicPolygon; the engine is not called here.
            m_MosaicPolygon = BoundPolygon.Clone() as GeoPolygon;

            return 1;
        }

        /// <summary>
        /// 给出指定影像的接边线集
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="CutLines">接边线集</param>
        /// <returns>设置状态</returns>
        /// <remarks>功能：设置指定影像的接边线集(镶嵌预览/图像镶嵌均可)</remarks>
        public int SetCutLines(int pos, GeoLines CutLines)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0 || CutLines == null)
                return 0;
            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (nSrcNum < 1 || pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                CMultiLine* pMultiLine = null;
                // The native multi-line behind CutLines is passed to the engine directly, not a
                // copy of it.
                pMultiLine = (CMultiLine*)CutLines.Handle.ToPointer();
                if (pMultiLine == null)
                    return 0;

                // A non-zero native result means the cut lines were not set.
                int nRet = Module1.msSetCutLines(nSrcimg, pMultiLine);
                if (nRet != 0)
                    return 0;
            }

            return 1;
        }

        /// <summary>
        /// 获取指定位置影像的接边线
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="CutLine">接边线</param>
        /// <returns>获取状态</returns>
        /// <remarks>功能：获取指定位置影像的接边线(镶嵌预览/图像镶嵌均可)</remarks>
        public int GetCutLines(int pos, out GeoLines CutLine)
        {
            CutLine = null;
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;
            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (nSrcNum < 1 || pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                CMultiLine* pCutLine = null;
                pCutLine = Module1.msGetCutLines(nSrcimg);
                if (pCutLine == null)
                    return 0;
                IntPtr p = new IntPtr(pCutLine);
                // The caller receives a Clone of the wrapper around the engine's cut lines, not
                // that wrapper itself.
                CutLine = new GeoLines(p).Clone() as GeoLines;
            }
            return 1;
        }

        /// <summary>
        /// 清除影像的接边线
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <returns>清除状态</returns>
        /// <remarks>功能：清除指定位置影像的接边线(镶嵌预览/图像镶嵌均可)</remarks>
        public int ClearCutLines(int pos)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (nSrcNum < 1 || pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                // The outcome of the native clear is not checked; the method reports 1 once the
                // entry exists.
                Module1.msClearCutLines(nSrcimg);
            }
            return 1;
        }

        /// <summary>
        /// 获取指定影像和它相交的区域
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="CrossPolygon">相交区域</param>
        /// <returns>获取状态</returns>
        /// <remarks>功能：获取参考影像和它相交的影像列表(镶嵌预览/图像镶嵌均可)</remarks>
        public int GetCorssPolygons(int pos, out GeoPolygons CrossPolygon)
        {
            CrossPolygon = null;
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;
            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (nSrcNum < 1 || pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                CMultiPolygon* pPolygonBoundary = null;

                // The engine's intersecting polygons are returned as a Clone of their wrapper.
                pPolygonBoundary = Module1.msGetIntersectPolygons(nSrcimg);
                if (pPolygonBoundary == null)
                    return 0;

                IntPtr p = new IntPtr(pPolygonBoundary);
                CrossPolygon = new GeoPolygons(p).Clone() as GeoPolygons;
            }
            return 1;
        }

        /// <summary>
        /// 对指定镶嵌影像进行颜色归一化
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="RasImgURL">颜色校正的镶嵌影像存储位置</param>
        /// <param name="bAllImg">是否对所有镶嵌影像进行颜色归一化</param>
        /// <returns>颜色归一化状态</returns>
        /// <remarks>功能：对镶嵌影像进行颜色归一化(镶嵌前进行)</remarks>
        public int ColorCor(int pos, string RasImgURL, bool bAllImg)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0 || RasImgURL == null)
                return 0;

            unsafe
            {
                void* pCorImg = null;
                RasterDataSet OutDataset = null;

                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (nSrcNum < 1 || pos >= nSrcNum)
                    return 0;

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                // This is the dataset the engine currently holds at pos. After an earlier
                // correction, it is the corrected dataset rather than the source.
                pCorImg = Module1.msGetDatasetFromSrcImg(nSrcimg);
                if (pCorImg == null)
                    return 0;

                int i, nCount = 0;
                nCount = m_ColorCorList.Count;

                bool bResult = false;
                ColorCorStru pColorFQStu = null;

                // An entry matches if either its source or its corrected dataset is the current
                // one. This means an image already replaced by its corrected output is still found
                // and can be corrected again.
                for (i = 0; i < nCount; i++)
                {
                    pColorFQStu = m_ColorCorList[i];
                    if (pColorFQStu.SrcDataSet.Handle.ToPointer() != pCorImg &&
                        (pColorFQStu.CorDataSet == null ||
                        pColorFQStu.CorDataSet.Handle.ToPointer() != pCorImg))
                        continue;
                    else
                    {
                        bResult = true;
                        break;
                    }
                }
                if (bResult == false)
                    return 0;

                // The output location must be set before ColorCorStru.ColorCor runs.
                pColorFQStu.CorDataSetURL = RasImgURL;

                // bAllImg is passed straight to the colour entry. A 0 result aborts before the
                // engine list has been changed.
                if (pColorFQStu.ColorCor(bAllImg) == 0)
                    return 0;

                OutDataset = pColorFQStu.CorDataSet;
                if (OutDataset == null)
                    return 0;

                void* pOutDataset = null;
                pOutDataset = OutDataset.Handle.ToPointer();
                if (pOutDataset == null)
                    return 0;

                // Deleting and then inserting at the same pos swaps in the corrected dataset while
                // keeping the list order. If the insert fails, the image has already left the
                // engine and 0 is returned.
                if (Module1.msDeleteSrcImageFromList(m_ImgMosaicEngine, pos) != 0)
                    return 0;

                if (Module1.msInsertSrcImageToList(m_ImgMosaicEngine, pOutDataset, pos) != 0)
                    return 0;

                // Fetching the entry again confirms the engine accepted the replacement at pos.
                nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;
            }

            return 1;
        }

        /// <summary>
        /// 获取颜色归一化状态
        /// </summary>
        /// <param name="pos">影像位置</param>
        /// <param name="bCor">颜色归一化状态(如果颜色归一化，返回true)</param>
        /// <returns>获取状态</returns>
        /// <remarks>功能：获取颜色归一化状态(镶嵌前预览图像时使用)</remarks>
        public int HasColorCor(int pos, ref bool bCor)
        {
            if (m_ImgMosaicEngine == 0 || pos < 0)
                return 0;

            unsafe
            {
                int nSrcNum = Module1.msGetSrcImageListSize(m_ImgMosaicEngine);
                if (nSrcNum < 1 || pos >= nSrcNum)
                    return 0;

                // With no colour entries, bCor is set to false and the method reports failure.
                if (m_ColorCorList == null || m_ColorCorList.Count < 1)
                {
                    bCor = false;
                    return 0;
                }

                int nSrcimg = Module1.msGetSrcImageFromList(m_ImgMosaicEngine, pos);
                if (nSrcimg == 0)
                    return 0;

                void* pDataSet = null;

                pDataSet = Module1.msGetDatasetFromSrcImg(nSrcimg);
                if (pDataSet == null)
                    return 0;

                // Only corrected datasets are compared. An image the engine still holds as its
                // source dataset leaves bCor false, yet the method returns 1.
                bCor = false;

                void* pValue = null;

                for (int i = 0; i < m_ColorCorList.Count; i++)
                {
                    if (m_ColorCorList[i].CorDataSet == null)
                    {
                        continue;
                    }

                    pValue = m_ColorCorList[i].CorDataSet.Handle.ToPointer();
                    if (pValue == pDataSet)
                    {
                        // The HasCor flag of the first entry whose corrected dataset is the one at
                        // pos.
                        bCor = m_ColorCorList[i].HasCor;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }

            }

            return 1;
        }

        /// <summary>
        /// Native engine handle; 0 means no engine.
        /// </summary>
        private int m_ImgMosaicEngine;
        private GeoPolygon m_MosaicPolygon;
        private int m_DstBandNum;

        /// <summary>
        /// One entry per added image, matched to engine entries by dataset handle.
        /// </summary>
        private List<ColorCorStru> m_ColorCorList;
        /// <summary>
        /// Datasets closed by ReleaseMosaic when m_bLoadPrj is true.
        /// </summary>
        private RasterDataSet[] m_LoadRasImgs;

        /// <summary>
        /// 为了加载输入的斜轴墨卡托图像而使用
        /// </summary>
        private bool m_bLoadPrj;

        /// <summary>
        /// 初始化镶嵌后的存储影像
        /// </summary>
        /// <param name="lDstDataSet">镶嵌后的存储影像</param>
        /// <param name="dNullValue">对应镶嵌后影像像素值</param>
        /// <returns>执行是否成功</returns>
        private int InitDstDataSet(int lDstDataSet, double dNullValue)
        {
            // lDstDataSet is used as a native dataset pointer; 0 fails at once.
            if (lDstDataSet == 0)
                return 0;

            int nRet = -1;
            int nBandNo = 0, nBand = 0;
            unsafe
            {
                void* pDstDataset = null;
                void* phBand = null;

                pDstDataset = (void*)lDstDataSet;

                nBand = Module1.msRSGetBandNumber(pDstDataset);

                // Pyramid layer 1 is opened before any band is filled. Bands are numbered
                // 1..nBand, and the loop stops at the first band that cannot be fetched or filled.
                nRet = Module1.msRSOpenPyramidLayer(pDstDataset, 1);
                if (nRet == 0)
                {
                    for (nBandNo = 1; nBandNo <= nBand; nBandNo++)
                    {
                        phBand = null;

                        phBand = Module1.msRSGetRasterBand(pDstDataset, nBandNo);
                        if (phBand == null)
                            break;

                        // dNullValue is passed for both fill arguments.
                        nRet = Module1.msRSFillRaster(phBand, dNullValue, dNullValue);
                        if (nRet != 0)
                            break;
                    }
                }

                // The pyramid layer is closed whether or not the open and fill steps succeeded.
                Module1.msRSClosePyramidLayer(pDstDataset);
            }

            // The result follows the last native status. A band that cannot be fetched ends the
            // loop without changing nRet, and a dataset with no bands succeeds if the open
            // succeeded.
            if (nRet == 0)
                return 1;
            return 0;
        }
    }
}
