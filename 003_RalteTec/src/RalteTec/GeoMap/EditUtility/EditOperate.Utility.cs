/*
 * Static wrappers that pass managed map objects to native edit routines. Each method first checks
 * its managed arguments for null and returns a neutral value if one is missing. It then casts each
 * object's Handle to the native struct type and calls the matching Module1 function. Most integer
 * results become true only when they are above zero. String arguments are copied into ANSI buffers
 * that are released with Module1.free once the native call returns. The methods share no state
 * with each other.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.SpatialRef;
namespace RalteTec.GeoMap.EditUtility
{
    /// <summary>
    /// Has no fields; every member is a static pass-through to Module1.
    /// </summary>
    public class EditOperate
    {
        /// <summary>
        /// 从区类型数据源MapGIS.GeoDataBase.SFeatureCls中提取出面几何数据MapGIS.GeoObjects.Geometry.GeoPolygon
        /// </summary>
        /// <param name="sfcls">区类型数据源</param>
        /// <returns>区类型MapGIS.GeoObjects.Geometry.GeoPolygon的几何数据</returns>
        public static GeoPolygon GetPolygonFrmSFCls(SFeatureCls sfcls)
        {
            if (null == sfcls)
                return null;

            unsafe
            {
                int nGeoPolyCounts;

                IntPtr sfclsPointor = sfcls.Handle;
                CSFeatureCls* cSFclsSt = (CSFeatureCls*)sfclsPointor.ToPointer();

                // The polygon is created before the native call so that the native polygon behind
                // its handle can be filled in place.
                GeoPolygon rdp = new GeoPolygon();
                IntPtr ptrGeoPoly= rdp.Handle;
                CPolygon* ptrCPolygonSt = (CPolygon*)(ptrGeoPoly).ToPointer();
                //返回几何数据
                nGeoPolyCounts = Module1.gis_GetPolygonFrmSFCls(cSFclsSt, ptrCPolygonSt);

                // A count of zero or less means nothing was extracted, so the new GeoPolygon is
                // dropped and the caller gets null.
                if (nGeoPolyCounts > 0)
                {
                    return rdp;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 将面目标的子区属性合并到整个属性结构中
        /// </summary>
        /// <param name="partRcd">子区属性信息</param>
        /// <param name="wholeRcd">合并之后的整体属性信息</param>
        /// <returns>成功时返回true 失败时返回false</returns>
        public static bool PutPartRecordToWhole(Record partRcd, Record wholeRcd)
        {
            if (null == partRcd || null == wholeRcd)
                return false;

            unsafe
            {
                int nRet;

                CRecord* cr1, cr2;
                IntPtr cr1Counter,cr2Counter;

                cr1Counter = partRcd.Handle;
                cr1 = (CRecord*)cr1Counter.ToPointer();
                cr2Counter = wholeRcd.Handle;
                cr2 = (CRecord*)cr2Counter.ToPointer();
                
                // The whole record is passed by its native pointer, so any merge happens in
                // wholeRcd's native data. A result above zero counts as success.
                nRet = Module1.gis_PutPartRecordToWhole(cr1, cr2);
               
                return nRet > 0 ? true : false;
            }
        }

        /// <summary>
        /// 将面几何数据转为线几何数据，这应该是一个算法接口
        /// </summary>
        /// <param name="regCls">面类别</param>
        /// <param name="linCls">线类别</param>
        /// <returns>是否转换成功标识</returns>
        public static bool Arc2Lin(SFeatureCls regCls, SFeatureCls linCls)
        {
            if (null == regCls || null == linCls)
                return false;
            unsafe
            {
                int nRet;

                IntPtr RegClsPointer, LinClsPointer;

                RegClsPointer = regCls.Handle;
                CSFeatureCls* ptrRegClsSt = (CSFeatureCls*)RegClsPointer.ToPointer();
                LinClsPointer = linCls.Handle;
                CSFeatureCls* ptrLinClsSt = (CSFeatureCls*)LinClsPointer.ToPointer();

                // Both feature classes are passed as native pointers in region-then-line order,
                // and only a positive return counts as success.
                nRet= Module1.gis_Arc2Lin(ptrRegClsSt, ptrLinClsSt);

                return nRet > 0 ? true : false;                
            }
        }

        /// <summary>
        /// 检查是不是原来6X数据
        /// </summary>
        /// <param name="sfcls"></param>
        /// <returns></returns>
        public static bool CheckIf6xDataSource(SFeatureCls sfcls)
        {
            if (null == sfcls)
                return false;
            unsafe
            {
                IntPtr sflsPointer;
                sflsPointer = sfcls.Handle;
                CSFeatureCls* ptrCSFeatureClsSt = (CSFeatureCls*)sflsPointer.ToPointer();

                // Any positive native result means the class is treated as 6x-format data, and
                // zero or a negative value means it is not.
                return Module1.gis_CheckIf6xDataSourceSFCls(ptrCSFeatureClsSt) > 0 ? true : false;
            }
        }

        /// <summary>
        /// 由设备坐标转换为数字化坐标，返回距离值
        /// </summary>
        /// <param name="trans">仿射变换</param>
        /// <param name="distance">距离值</param>
        /// <returns>转换后的距离值</returns>
        public static int Trans2DpDistance(Transformation trans, double distance)
        {
            // Without a transformation the distance is returned unconverted, only truncated toward
            // zero by the cast: 12.7 becomes 12, and -3.9 becomes -3.
            if (null == trans)
                return (int)distance;
            unsafe
            {
                IntPtr transPointer;
                transPointer = trans.Handle;
                CGTransformation* ptrTransformation = (CGTransformation*)transPointer.ToPointer();
                // The native function returns the converted distance directly as an int, with no
                // rounding step here.
                return Module1.gis_Trans2DpDistance(ptrTransformation, distance);
            }
        }

        /// <summary>
        /// Add具体的图层到当前的Map中
        /// </summary>
        /// <param name="url">具体图层的URL</param>
        /// <returns>True/False</returns>
        public static bool MapAddLayer(Map map, string url)
        {
            if (null == map || string.IsNullOrEmpty(url))
                return false;

            unsafe
            {
                int nRet;

                IntPtr mapPointer;
                mapPointer = map.Handle;
                CGMap* ptrCGMap = (CGMap *)(mapPointer).ToPointer();

                sbyte* tmp = Module1.ManagedString2UnmanagedStringA(url);
                // A failed conversion returns false before the map is touched, and no buffer needs
                // freeing.
                if (null == tmp)
                    return false;

                nRet = Module1.gis_MapAddLayer(ptrCGMap, tmp);

                // The buffer is freed before the result is tested, so it is released on both
                // success and failure.
                Module1.free((void*)tmp);

                return nRet > 0 ? true : false;
            }
        }

        /// <summary>
        /// 文档中提取相应的坐标系
        /// </summary>
        /// <param name="map">地图对象GMMapDef</param>
        /// <param name="srs">文档中提取的坐标系MAP_SRS</param>
        /// <returns>处理结果标识，1表示成功，0是失败</returns>
        public static bool GetMapSRS(Map map, ref SRefData srs)
        {
            // srs is never reassigned here. The native call writes the coordinate system through
            // srs.Handle into the object the caller already holds.
            if (null == map || null == srs)
                return false;
            unsafe
            {
                IntPtr srsPointer;
                srsPointer = srs.Handle;
                MAP_SRSstruct* ptrMAP_SRsSt = (MAP_SRSstruct*)srsPointer.ToPointer();

                IntPtr mapPointer;
                mapPointer = map.Handle;
                CGMap* ptrCGMap = (CGMap*)mapPointer.ToPointer();

                return Module1.gis_GetMapSRS(ptrCGMap, ptrMAP_SRsSt) > 0 ? true : false;
            }
        }


        /// <summary>
        /// 判断字符串是否全为数
        /// </summary>
        /// <param name="str">判断的字符串</param>
        /// <returns>true为全是数，false为不全是数</returns>
        public static bool StringIsNum(string str)
        {
            // Null and empty strings both count as not numeric, and no native buffer is made for
            // them.
            if (string.IsNullOrEmpty(str))
                return false;
            else
            {
                unsafe
                {
                    sbyte* ps = Module1.ManagedString2UnmanagedStringA(str);
                    if (null == ps)
                        return false;

                    bool bRet = Module1.gis_StringIsNum(ps);
                    // The native verdict is kept in bRet so that the ANSI copy can be freed before
                    // returning.
                    Module1.free((void*)ps);

                    return bRet;
                }
            }
        }

        /// <summary>
        /// 得到曝光量
        /// </summary>
        /// <param name="layer">曝光层对象</param>
        /// <returns>曝光量值</returns>
        public static double GetExperience(MapLayer layer)
        {
            unsafe
            {
                // A null layer and an invalid layer both yield 0, which the caller cannot tell
                // apart from a real value of 0.
                if (null == layer)
                    return 0;
                else if (layer.IsValid == false)
                    return 0;
                else
                {
                    IntPtr layerPointer= layer.Handle;
                    GLayer* ptrGLayer = (GLayer*)layerPointer.ToPointer();
                    return Module1.gis_GetExperience(ptrGLayer);
                }
            }
        }

        /// <summary>
        /// 线的连接算法
        /// </summary>
        /// <param name="targetNode">目标节点对象</param>
        /// <param name="sourceNode">源节点对象</param>
        /// <returns>返回链接后的线节点数，如果返回0表示不能连接</returns>
        public static int JoinLine(SketchNode targetNode, SketchNode sourceNode)
        {
            // A missing node returns 0, the same value the native call uses for lines that cannot
            // be joined.
            if (null == targetNode || null == sourceNode)
                return 0;

            unsafe
            {
                IntPtr targetPointer = targetNode.Handle;
                CGSketchNode* ptrtargetNode = (CGSketchNode*)targetPointer.ToPointer();

                IntPtr sourcePointer = sourceNode.Handle;
                CGSketchNode* ptrSourceNode = (CGSketchNode*)sourcePointer.ToPointer();

                return Module1.gis_JoinLine(ptrtargetNode, ptrSourceNode);
            }
        }


        /// <summary>
        /// 线到两条线的求交算法           
        /// </summary>
        /// <param name="matherNode">点名</param>
        /// <param name="childNode">邻近点名</param>
        /// <param name="bAddPonitOnMatherLine">DebugLog标志</param>
        /// <param name="isHead">1：头匹配2：尾匹配</param>
        /// <param name="crossOut">交点</param>
        /// <returns>匹配点的个数</returns>       
        /// <remarks>
        /// 参数matherNode：传入的是要进行求交计算的线几何数据；
        /// 参数childNode：关联几何线数据；散件的线数据
        /// </remarks>
        public static int NearTo(SketchNode matherNode, SketchNode childNode, bool bAddPonitOnMatherLine, short isHead, CrossStruct crossOut)
        {
            if (null == matherNode || null == childNode)
                return 0;

            unsafe
            {
                IntPtr matherPointer, childPointer;
                matherPointer = matherNode.Handle;                
                CGSketchNode* ptrMatherNode = (CGSketchNode*)matherPointer.ToPointer();
                childPointer = childNode.Handle;
                CGSketchNode* ptrChildNode = (CGSketchNode*)childPointer.ToPointer();

                IntPtr crossPointer;
                // The intersection result goes into the native memory behind crossOut's handle, so
                // the caller reads it from that same object afterwards.
                crossPointer = crossOut.Handle;
                global::CrossStruct* ptrCrossSt = (global::CrossStruct*)crossPointer.ToPointer();


                // bAddPonitOnMatherLine and isHead are passed through unchanged. The return value
                // is the native match count.
                return Module1.gis_NearTo(ptrMatherNode, ptrChildNode, bAddPonitOnMatherLine, isHead, ptrCrossSt);
            }
        }
    }
}
