/*
 * Wraps a native raster dataset handle so managed code can query and edit it. Each member first
 * checks that a dataset handle is open, then forwards to a Module1 function and turns the result
 * into managed types such as Rect, RasterBand, ColorEntry, GCP or AOIPloygon. Two native pointers
 * are shared state: the dataset handle, which Close releases and clears, and the database pointer,
 * which ClsName's setter, ClsInfo and GDataBase also need. Of the constructors, only the IntPtr
 * one sets a dataset handle; without one, members return 0, null, false, -1 or a fixed default
 * instead of throwing. The MsComImg methods copy 256-entry managed tables into unmanaged buffers,
 * run a native stretch on one band, and copy the tables back.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;


using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase.GeoRaster
{
    /// 栅格数据集
    public partial class RasterDataSet : IBasCls
    {
        /// <summary>
        /// Native dataset handle; null means no dataset is open, and the members test it before
        /// calling native code. Close sets it back to null once the handle has been released, so
        /// later calls take the empty path instead of reusing a released handle.
        /// </summary>
        unsafe private void* m_pDataSetH;
        /// <summary>
        /// Pyramid layer number, 0 when no layer is open; OpenPyramidLayer sets it and
        /// ClosePyramidLayer resets it to 0 only after the native close succeeds.
        /// </summary>
        private Int32 m_lPyLayerNO;
        /// <summary>
        /// Points at the same native object as the DataBase handle it came from; null when the
        /// dataset belongs to no database, which turns ClsName's setter into a no-op and makes
        /// ClsInfo and GDataBase return null.
        /// </summary>
        unsafe private CGDataBase* m_gdb;
        /// <summary>
        /// Selects how Close releases the handle: true goes through the object pool and can fail,
        /// false uses the direct native close and always counts as success. All three constructors
        /// set it to false, and a successful Close clears it.
        /// </summary>
        private bool m_isOpeByUrl; 

        /// 构造函数
        /// Initializes a new instance of the RasterDataSet class.
        unsafe public RasterDataSet(DataBase gdb)
        {
            // A null DataBase is accepted and leaves the dataset outside any database, so the
            // database-bound members later do nothing or return null instead of throwing.
            if (null != gdb)
            {
                m_gdb = (CGDataBase*)gdb.Handle.ToPointer();
            }
            else
            {
                m_gdb = null;
            }
            // Opens nothing: even with a database the dataset handle starts null, so IsEmpty
            // reports true and the queries return their defaults until a handle is present.
            m_pDataSetH = null;
            m_lPyLayerNO = 0;
            m_isOpeByUrl = false;
        }

        /// <summary>
        /// Builds a wrapper with neither a dataset nor a database; the queries return their empty
        /// defaults and Close returns false.
        /// </summary>
        unsafe public RasterDataSet()
        {
            m_pDataSetH = null;
            m_lPyLayerNO = 0;
            m_gdb = null;
            m_isOpeByUrl = false;
        }

        /// <summary>
        /// Wraps an open native dataset handle, as the raster engine hands it out; the dataset
        /// belongs to no database here, and Close closes it.
        /// </summary>
        unsafe public RasterDataSet(IntPtr handle)
        {
            // IntPtr.Zero gives a null handle and so the same empty state as the parameterless
            // constructor. Because m_isOpeByUrl is false, Close releases this handle with the
            // direct native close.
            m_pDataSetH = handle.ToPointer();
            m_lPyLayerNO = 0;
            m_gdb = null;
            m_isOpeByUrl = false;
        }

        #region IBasCls 成员
        /// <summary>
        /// A new DataBase each call, whose native database is a copy of the one this dataset
        /// belongs to; null when there is none.
        /// </summary>
        virtual unsafe public DataBase GDataBase
        {
            get
            {
                if (null == m_gdb)
                {
                    return null;
                }
                // The native copy takes the new wrapper's native object as destination and m_gdb
                // as source, so callers receive a separate DataBase and never the pointer held in
                // m_gdb.
                DataBase gdb = new DataBase();
                Module1.X_GDataBase_Copy((CGDataBase*)gdb.Handle.ToPointer(), m_gdb);
                return gdb;
            }
        }

        /// <summary>
        /// The dataset's ID in its database; 0 when no dataset is open.
        /// </summary>
        virtual unsafe public int ClsID
        {
            get
            {
                if (null == m_pDataSetH)
                {
                    return 0;
                }
                // A dataset with no open handle reports 0. ClsName and ClsInfo use this ID to
                // address the dataset in the database.
                return Module1.rsGetDataSetID(m_pDataSetH);
            }
        }

        /// <summary>
        /// Always the empty string here, whether or not the handle came from a URL.
        /// </summary>
        virtual public string URL
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The dataset's name in its database. Setting it renames the dataset there; a null or
        /// empty name, or a dataset outside a database, changes nothing.
        /// </summary>
        virtual unsafe public string ClsName
        {
            get
            {
                // Reading goes through ClsInfo, which queries the database on every read; without
                // a database or open dataset the result is the empty string, not null.
                IXClsInfo info = ClsInfo;
                return null == info ? string.Empty : info.Name;
            }
            set
            {
                if (null == m_gdb || null == m_pDataSetH || string.IsNullOrEmpty(value))
                {
                    return;
                }
                // The managed name is turned into an unmanaged narrow string for the native call;
                // a null result stops the rename before the database is touched.
                sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                if (null == pName)
                {
                    return;
                }
                // The dataset is addressed by its ClsID and the Rds class type inside m_gdb. The
                // native result is not checked, so the setter reports nothing; read ClsName again
                // to see the stored name.
                Module1.rsSetClsName(m_gdb, ClsID, (int)XClsType.Rds, pName);
                // The unmanaged copy of the name is released only after the rename call has used
                // it.
                Module1.free(pName);
            }
        }

        /// <summary>
        /// The dataset's description in its database, read by ClsID; null without a database or
        /// an open dataset.
        /// </summary>
        virtual unsafe public IXClsInfo ClsInfo
        {
            get
            {
                if (null == m_gdb || null == m_pDataSetH)
                {
                    return null;
                }
                // A fresh RdsInfo is built on every read and its native struct is filled in place
                // through its Handle, keyed by ClsID. Reading several fields from one ClsInfo
                // result avoids repeating the native query.
                RdsInfo info = new RdsInfo();
                Module1.evt(m_gdb, ClsID, (RdsClsStruct*)info.Handle.ToPointer());
                return info;
            }
        }
        #endregion

        /// The X resolution; 0 when no dataset is open.
        unsafe public double GetResolutionX()
        {
            if (null == m_pDataSetH)
            {
                return 0;
            }
            // Passed through unchanged from the native dataset; no unit conversion happens here.
            return Module1.msRSGetResolutionX(m_pDataSetH);
        }

        /// The Y resolution; 0 when no dataset is open.
        unsafe public double GetResolutionY()
        {
            if (null == m_pDataSetH)
            {
                return 0;
            }
            return Module1.msRSGetResolutionY(m_pDataSetH);
        }

        /// The image type; the managed format when no dataset is open.
        unsafe public ImgType GetRasType()
        {
            if (null == m_pDataSetH)
            {
                return ImgType.ImgType_MSMAPGIS7IMG;
            }
            // The native image type is cast through int onto ImgType, so both enumerations must
            // keep the same numeric values.
            return (ImgType)(int)Module1.msRSGetImgType(m_pDataSetH);
        }

        /// The map range; null when no dataset is open or the range cannot be read.
        unsafe public Rect GetMapRange()
        {
            if (null == m_pDataSetH)
            {
                return null;
            }
            // rc is zeroed before its address goes to the native call; a nonzero return means the
            // range could not be read, and null is returned without using rc.
            D_RECT rc;
            rc.xmin = 0;
            rc.ymin = 0;
            rc.xmax = 0;
            rc.ymax = 0;
            if (0 != Module1.msRSGetMapRange(m_pDataSetH, &rc))
            {
                return null;
            }
            // Copied field by field into a managed Rect, so the result does not refer to the stack
            // struct.
            Rect range = new Rect();
            range.XMin = rc.xmin;
            range.YMin = rc.ymin;
            range.XMax = rc.xmax;
            range.YMax = rc.ymax;
            return range;
        }

        /// Whether a no-data value is set, taken from band 1 as GetNullVal does.
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasNullVal()
        {
            if (null == m_pDataSetH)
            {
                return false;
            }
            // Band 1 stands in for the whole dataset, so a dataset without band 1 reports no
            // no-data value.
            void* bandBase = Module1.msRSGetRasterBand(m_pDataSetH, 1);
            if (null == bandBase)
            {
                return false;
            }
            int bHas = 0;
            // Only the flag written through &bHas is used; the value the call returns is read by
            // GetNullVal instead.
            Module1.msRSGetRasterNoDataValue(bandBase, &bHas);
            return 0 != bHas;
        }

        /// <summary>
        /// The band bandNo (1-based) of the open dataset, or of its open pyramid layer; null when
        /// no dataset is open or the band does not exist.
        /// </summary>
        unsafe public RasterBand GetRasterBand(int bandNo)
        {
            if (null == m_pDataSetH)
            {
                return null;
            }
            // bandNo is not range-checked here; the native lookup decides, and a null band pointer
            // gives null. The RasterBand keeps the band pointer together with the dataset handle
            // and the band number.
            void* bandBase = Module1.msRSGetRasterBand(m_pDataSetH, bandNo);
            if (null == bandBase)
            {
                return null;
            }
            return new RasterBand(bandBase, m_pDataSetH, bandNo);
        }

        /// <summary>
        /// Owned copies of the dataset's AOIs; null when no dataset is open or it has none.
        /// </summary>
        unsafe public AOIPloygon[] GetAOIs()
        {
            if (null == m_pDataSetH)
            {
                return null;
            }
            // A count below 1 returns null rather than an empty array, so callers must test for
            // null before iterating.
            int count = Module1.msRSGetAOICount(m_pDataSetH);
            if (count < 1)
            {
                return null;
            }
            // src is treated as a contiguous native array of count entries; src + i steps by
            // sizeof(NativeAoi), so entry 2 starts two element sizes past src.
            NativeAoi* src = Module1.msRSGetAOIs(m_pDataSetH);
            if (null == src)
            {
                return null;
            }
            AOIPloygon[] aois = new AOIPloygon[count];
            for (int i = 0; i < count; ++i)
            {
                // The wrapper built on src + i only serves as the source for Clone; the clone is
                // the element stored in the returned array.
                aois[i] = new AOIPloygon(new IntPtr(src + i)).Clone();
            }
            return aois;
        }

        /// <summary>
        /// Replaces the dataset's AOIs by copies of the given ones; null entries are skipped.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool SetAOIs(AOIPloygon[] aois)
        {
            if (null == m_pDataSetH || null == aois)
            {
                return false;
            }
            int count = 0;
            // Sized for every input entry but at least one, so an empty array still gets a valid
            // block and the setter receives count 0. Example: three inputs with one null allocate
            // three slots, fill two and pass count 2.
            NativeAoi* list = (NativeAoi*)Module1.@new((uint)(sizeof(NativeAoi) * Math.Max(aois.Length, 1)));
            for (int i = 0; i < aois.Length; ++i)
            {
                if (null == aois[i] || IntPtr.Zero == aois[i].Handle)
                {
                    continue;
                }
                // Entries are packed: count advances only for copied AOIs, so null entries and
                // zero handles leave no gaps in list.
                Module1.msCopyAois(list + count, (NativeAoi*)aois[i].Handle.ToPointer(), 1u);
                ++count;
            }
            // The temporary list is freed with the same count right after the call, whatever retn
            // is; a native result of 0 means success.
            int retn = Module1.msRSSetAOIs(m_pDataSetH, list, count);
            Module1.msFreeAois(list, (uint)count);
            return 0 == retn;
        }

        /// <summary>
        /// 共享内存时使用,获取共享资源的句柄
        /// </summary>
        virtual unsafe public IntPtr Handle
        {
            get 
            { 
                // Hands out the raw dataset pointer, IntPtr.Zero when no dataset is open. The
                // caller does not receive ownership: Close on this object releases the handle.
                IntPtr ret = new IntPtr( m_pDataSetH );
                return ret;
            }
        }

        /// <summary>
        /// 栅格数据集的像素高，行数
        /// </summary>
        public int Height
        {
            // Each read calls the native layer again; 0 when no dataset is open, like Width and
            // BandCount.
            get { int height = GetPixelHeight(); return height; }
        }

        /// <summary>
        /// 栅格数据集的像素宽，列数
        /// </summary>
        public int Width
        {
            get { int width = GetPixelWidth(); return width; }
        }

        /// <summary>
        /// 栅格数据集波段数目
        /// </summary>
        public int BandCount
        {
            get { int width = GetBandNum(); return width; }
        }

        /// <summary>
        /// 栅格数据集Ｘ方向(行方向)分辨率
        /// </summary>
        public double XResolution
        {
            get { double width = GetResolutionX(); return width; }
        }

         /// <summary>
        /// 栅格数据集Ｙ方向(列方向)分辨率
        /// </summary>
        public double YResolution
        {
            get { double width = GetResolutionY(); return width; }
        }

       /// <summary>
        /// 栅格数据集的数据类型
        /// </summary> 
        public RasDataType DataType
        {
            // Forwards to GetCellType, so RasDataType_Unknown comes back when no dataset is open.
            get { RasDataType type = GetCellType(); return type; }
        }

        /// <summary>
        /// 栅格数据集的显示类型
        /// </summary>
        public ImgType RasImgType
        {
            get { ImgType type = GetRasType(); return type; }
        }

        /// <summary>
        /// 栅格数据集的访问类型，只读或者可读可写
        /// </summary>
        public RasAccessType AccessType
        {
            // Forwards to GetAccess, which reports read-only both without a dataset and without
            // band 1.
            get { RasAccessType type = GetAccess(); return type; }
        }

        /// <summary>
        ///  判断数据集是否为空
        /// </summary>
        /// <returns>如果为空，返回true</returns>

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsEmpty()
        {
            // Only the handle is tested, not pixel content: an open dataset with zero rows or
            // bands still reports false.
            bool bret;
            if ( null == m_pDataSetH)
            {
                bret = true;
            }
            else
            {
                bret = false;
            }

            return bret;
        }

        /// 获得栅格文件所产生的驱动的名字
        public static string GetDriverName(RasFileFormat format)
        {
            string name;
            // Maps each format to the driver name string; the trailing comments give the numbering
            // of the listed formats.
            switch (format)
            {
                case RasFileFormat.MAPGISMSI:
                    name = "MAPGISMSI";  // 1
                    break;
                case RasFileFormat.RALTETEC7MSI:
                    name = "RALTETEC7MSI";  // 2
                    break;
  
                case RasFileFormat.GTiff:
                    name = "GTiff";      // 3
                    break;
                case RasFileFormat.HFA:
                    name = "HFA";        // 4
                    break;
                case RasFileFormat.PCIDSK:
                    name = "PCIDSK";     // 5
                    break;
                case RasFileFormat.ENVI:
                    name = "ENVI";      // 6	
                    break; 
                case RasFileFormat.EHdr:
                    name = "EHdr";      // 7
                    break;
                case RasFileFormat.BMP:
                    name = "BMP";       // 8
                    break;
                case RasFileFormat.JPEG:
                    name = "JPEG";      // 9
                    break;
                case RasFileFormat.AIRSAR:
                    name = "AIRSAR";    // 10
                    break;
                   
                case RasFileFormat.AAIGrid:
                    name = "AAIGrid";    // 11
                    break;
                case RasFileFormat.AIG:
                    name = "AIG";       // 12
                    break;
                case RasFileFormat.GIO:
                    name = "GIO";       // 13
                    break;
                case RasFileFormat.MFF2:
                    name = "MFF2";      // 14  
                    break;
                case RasFileFormat.MFF:
                    name = "MFF";       // 15
                    break;
                case RasFileFormat.BSB:
                    name = "BSB";       // 16
                    break;
                case RasFileFormat.CEOS:
                    name = "CEOS";      // 17
                    break;
                case RasFileFormat.DODS:
                    name = "DODS";      // 18
                    break;
                case RasFileFormat.Envisat:
                    name = "Envisat";   // 19
                    break;
                case RasFileFormat.FAST:
                    name = "FAST";      // 20
                    break;
                   
                case RasFileFormat.LAN:
                    name = "LAN";       // 21
                    break;   
                case RasFileFormat.DOQ1:
                    name = "DOQ1";      // 22
                    break;
                case RasFileFormat.FIT:
                    name = "FIT";       // 23
                    break;

                case RasFileFormat.GIF:
                    name = "GIF";          // 24
                    break;
                case RasFileFormat.GRASS:
                    name = "GRASS";        // 25
                    break;
                case RasFileFormat.ILWIS:
                    name = "ILWIS";        // 26
                    break;
                case RasFileFormat.IDA:
                    name = "IDA";          // 27
                    break;
                case RasFileFormat.MEM:
                    name = "MEM";          // 28
                    break;
                case RasFileFormat.JDEM:
                    name = "JDEM";         // 29
                    break;
                case RasFileFormat.BT:
                    name = "BT";           // 30
                    break;
                case RasFileFormat.XPM:
                    name = "XPM";          // 31
                    break;
                case RasFileFormat.HDF5:
                    name = "HDF5";         // 32
                    break;
                case RasFileFormat.JPEG2000:
                    name = "JPEG2000";     // 33
                    break; 
                case RasFileFormat.L1B:
                    name = "L1B";          // 34
                    break;
                case RasFileFormat.MSG:
                    name = "MSG";   
                    break;
                case RasFileFormat.MrSID:
                    name = "MrSID";        // 36
                    break;
                case RasFileFormat.netCDF:
                    name = "netCDF";       // 37
                    break;
                case RasFileFormat.PNM:
                    name = "PNM";          // 38
                    break; 
                case RasFileFormat.DOQ2:
                    name = "DOQ2";         // 39
                    break;
                case RasFileFormat.NITF:
                    name = "NITF";         // 40
                    break;
                   
                case RasFileFormat.NLAPSDataFormat:
                    // This name contains spaces, unlike the other names in the mapping.
                    name = "NLAPS Data Format";   // 41
                    break;
                case RasFileFormat.OGDI:
                    name = "OGDI";                // 42
                    break;
                case RasFileFormat.PAux:
                    name = "pAux";                // 43
                    break;
                case RasFileFormat.PCRaster:
                    name = "PCRaster";            // 44
                    break;
                case RasFileFormat.PNG:
                    name = "PNG";                 // 45
                    break;
                case RasFileFormat.RS2:
                    name = "RS2";                 // 46
                    break;
                case RasFileFormat.SAR_CEOS:
                    name = "SAR_CEOS";             // 47
                    break;
                case RasFileFormat.RIK:
                    name = "RIK";                  // 48
                    break;
                case RasFileFormat.USGSDEM:
                    name = "USGSDEM";              // 49
                    break;
                case RasFileFormat.SDTS:
                    name = "SDTS";                 // 50
                    break;
                case RasFileFormat.GSAG:
                    name = "GSAG" ;                // 51
                    break;

                // Any value without a case, including integers cast to RasFileFormat, gets the
                // same name as the first case, so the method never returns null.
                default:
                    name = "MAPGISMSI"  ;          // 1
                    break;
            }    

            return name;
        }

        /// 类型
        virtual public XClsType ClsType
        {
            // Always Rds, the same class type that ClsName's setter passes when renaming.
            get { return XClsType.Rds; }
        }

        /// 关闭数据集，释放资源
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool Close()
        {
            // Closing an empty wrapper returns false, so a second Close after a successful one
            // reports false.
            Boolean successed = false;
            if (null == m_pDataSetH)
            {
                return successed;
            }
            if (m_isOpeByUrl)
            {
                // Handles opened through a URL go back to the object pool; only a positive return
                // counts as success. On failure the handle and flag stay set, so Close can be
                // called again.
                if (0 < Module1.ObjectPool_Close(m_pDataSetH, true))
                {
                    successed = (bool)true;
                }
                else
                {
                    successed = (bool)false;
                }
            }
            else
            {
                // The direct close returns nothing to check and always counts as success.
                Module1.msRSClose (m_pDataSetH);
                successed = true;
            }
            
            // Clearing the handle makes the other members take their empty-dataset paths. m_gdb is
            // kept, so the wrapper still refers to the same database.
            if (successed)  //置空操作
            {
                m_pDataSetH = null;
                m_isOpeByUrl = false;
            }

            return successed;
        }

        /// <summary>
        /// 从数据库中删除栅格数据集
        /// </summary>
        /// <returns> true if successful; otherwise false。</returns>
        /// <param name="dataBase">一个自己连接到空间数据库上的数据库连接类型。</param>
        /// <param name="id">栅格数据集id，不能小于1</param>
        /// <returns>返回布尔值，true为成功，false为失败</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe static public bool DeleteFromGDB(DataBase dataBase, Int32 id)
        {
            // Ids below 1 and a null DataBase are rejected before any native call.
            if (null == dataBase || id < 1) { return false; }
            bool ret;
            // Only a native return of exactly 1 counts as success; 0 or any other value gives
            // false. The method touches no RasterDataSet instance, so wrappers already open on
            // that id keep their handles.
            if (1== Module1.rsDeleteDataSet((CGDataBase*)(dataBase.Handle.ToPointer()), id))
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// 能够获得栅格数据集的高度，即行数
        unsafe public int GetPixelHeight()
        {
            if (null == m_pDataSetH)
            {
                return 0;
            }

            // The Y size is the row count; Height reads its value through this method.
            return Module1.msRSGetRasterYSize(m_pDataSetH);
        }

        /// 能够获得栅格数据集的宽度，即列数
        unsafe public int GetPixelWidth()
        {
            if (null == m_pDataSetH)
            {
                return 0;
            }

            return Module1.msRSGetRasterXSize(m_pDataSetH);
        }

        /// 能够获得栅格数据集的波段个数
        unsafe public int GetBandNum()
        {
            if (null == m_pDataSetH)
            {
                return 0;
            }

            return Module1.msRSGetRasterCount(m_pDataSetH);
        }

        /// 能够获得栅格数据集的数据类型，主要包括有符号和无符号的整型、浮点型、双精度型和复数共任种类型
        unsafe public RasDataType GetCellType()
        {
            // RasDataType_Unknown is the result when no dataset is open.
            RasDataType type= RasDataType.RasDataType_Unknown;
            if (null == m_pDataSetH)
            {
                return type;
            }

            MSRSDataType dataType = Module1.msRSGetDatasetType(m_pDataSetH);
            // The native data type is cast directly onto RasDataType, so both enumerations must
            // keep matching numeric values.
            type = (RasDataType)dataType;
            return type;
        }

        /// 获得栅格数据集的R、G、B波段信息
        unsafe public RasImgDispInfo GetDispRGB()
        {
            if (null == m_pDataSetH)
            {
                return null;
            }

            // The managed object is created first and its native struct is filled in place through
            // its Handle; on a nonzero return that object is dropped and null is returned.
            RasImgDispInfo rasImgDispInfo = new RasImgDispInfo() ;
            RASImgDispInfo* info = (RASImgDispInfo*)(rasImgDispInfo.Handle.ToPointer());

            if (0 != Module1.msRSGetImgDispRGBNo(m_pDataSetH, info))
            {
                return null;
            }

            return rasImgDispInfo ;
        }

        /// 设置栅格数据集的R、G、B波段信息
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool SetDispRGB(RasImgDispInfo rasImgDispInfo)
        {
            if (null == m_pDataSetH || null == rasImgDispInfo)
            {
                return false;
            }
            // The native struct is passed by value, so the setter receives a copy of what the
            // managed object holds at the time of the call.
            int retn = Module1.msRSSetImgDispRGBNo(m_pDataSetH, *((RASImgDispInfo*)rasImgDispInfo.Handle.ToPointer()));

            return 0 == retn;
        }

        /// 设置栅格数据集的默认显示波段
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool SetDefaultDisp()
        {
            if (null == m_pDataSetH)
            {
                return false;
            }

            // The native side picks the default display bands; 0 means success.
            int retn = Module1.msSetDefaultDispBandNo(m_pDataSetH);

            return 0 == retn;
        }

        /// 获得栅格数据集的查找表
        unsafe public ColorEntry[] GetLUTs()
        {
            // Gives one of three outcomes: no color table or a table with no entries gives a
            // 256-entry grayscale ramp; otherwise each native entry is cloned in order; a null
            // entry pointer partway through discards the array and returns null.
            ColorEntry [] luts = null;

            if (null == m_pDataSetH)
            {
                return null;
            }

            void* colorTable = null;

            luts = null;
            MSRSColorEntry* rca = null;
            int i = 0;
            Int32 successd = 1;

            colorTable = Module1.msRSGetDatasetColorTable(m_pDataSetH);
            if (null == colorTable)    // 为空使用默认的灰度颜色表
            {
                // Gray ramp: entry i has red, green and blue all equal to i and alpha 255, so
                // entry 128 is (128, 128, 128, 255), rising from black at 0 to white at 255.
                luts = new ColorEntry[256];

                for (i = 0; i < 256; i++)
                {
                    luts[i] = new ColorEntry();
                    luts[i].Red = (Int16)i;
                    luts[i].Green = (Int16)i;
                    luts[i].Blue = (Int16)i;
                    luts[i].Alpha = 255;
                }
            }
            else
            {
                Int32 entryNum = Module1.msRSGetColorEntryCount(colorTable);
                if (entryNum < 1)   // 为空使用默认的灰度颜色表
                {
                    // Same ramp as above, for a table that exists but reports fewer than one
                    // entry.
                    luts = new ColorEntry[256];

                    for (i = 0; i < 256; i++)
                    {
                        luts[i] = new ColorEntry();
                        luts[i].Red = (Int16)i;
                        luts[i].Green = (Int16)i;
                        luts[i].Blue = (Int16)i;
                        luts[i].Alpha = 255;
                    }
                }
                else
                {
                    luts = new ColorEntry[entryNum];

                    for (i = 0; i < entryNum; i++)
                    {
                        rca = Module1.msRSGetColorEntry(colorTable, i);
                        if (null != rca)
                        {
                            IntPtr ptr = new IntPtr(rca);
                            // The wrapper over the native entry only serves as the source for
                            // Clone; the clone is the element stored in the array.
                            luts[i] = new ColorEntry(ptr).Clone() ;
                        }
                        else
                        {
                            successd = 0;
                            break;
                        }
                    }

                    // After the first null entry the loop stops and the partly filled array is
                    // replaced by null, so callers never see a table with missing entries.
                    luts = (1 == successd) ? luts : (null);
                }
            }

            return luts;
        }

        /// 获得控制点信息
        unsafe public GCP[] GetGCPInfo()
        {
            if (null == m_pDataSetH)
            {
                return null;
            }

            GCP[] gcps = null;

            gcps = null;
            int i;
            NativeGcp* src = null;
            NativeGcp* gcp=null;

            src = null;  
            // Fewer than one control point returns null rather than an empty array.
            int count = Module1.msRSGetGCPCount(m_pDataSetH);
            if (count < 1)
            {
                return null;
            }

            src = Module1.msRSGetGCPs(m_pDataSetH);
            if (null == src)
            {
                return null;
            }

            gcps = new GCP[count];
            if (null == gcps)
            {
                return null;
            }

            for (i = 0; i < count; ++i)
            {
                // The byte offset i * sizeof(NativeGcp) selects element i; with element size S,
                // element 2 starts 2S bytes past src. Each element is duplicated on its own,
                // wrapped, and then cloned into the array.
                gcp = Module1.msRSDuplicateGCPs(1, (NativeGcp*)(((byte*)src) + i * sizeof(NativeGcp)));
                IntPtr ptr = new IntPtr(gcp);
                gcps[i] = new GCP(ptr).Clone() ;
            }

            return gcps;
        }

        /// 获得栅格数据集的空值
        unsafe public double GetNullVal()
        {
            // -1 is returned both without a dataset and without band 1, which cannot be told apart
            // from a real no-data value of -1; HasNullVal tells whether a value is set at all.
            if (null == m_pDataSetH)
            {
                return -1;
            }

            void*  bandBase = null;
            bandBase = Module1.msRSGetRasterBand(m_pDataSetH, 1) ;
            if(null == bandBase)
            {
                return -1;
            }
            // No flag pointer is passed, so only the value itself is taken from band 1; whether it
            // is set comes from HasNullVal.
            double retd = Module1.msRSGetRasterNoDataValue(bandBase, 0);
            return retd;
        }

         
        /// 拷贝栅格数据集的投影信息、坐标系信息、定位点信息，但不拷贝定位点本身。
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CopyInfo(RasterDataSet desDataSet, Int32 x, Int32 y)
        {
            // desDataSet must not be null; its own handle is not tested here and goes to the
            // native calls as it is.
            if (null == m_pDataSetH || null == desDataSet)
            {
                return false;
            }

            void* ptr = desDataSet.Handle.ToPointer();

            Int32 retn = -1;
            // y is passed before x. The steps run in a fixed order, coordinate, projection and
            // then AOI info; the first nonzero result stops the copy, and earlier steps stay
            // applied to the destination.
            retn = Module1.msCopyCoordinateInfo(m_pDataSetH, ptr, y, x);
            if (0 != retn)
            {
                return false;
            }

            retn = Module1.msCopyProjectionInfo(m_pDataSetH, ptr);
            if (0 != retn)
            {
                return false;
            }

            retn = Module1.msCopyAllAOIInfo(m_pDataSetH, ptr);
            if (0 != retn)
            {
                return false;
            }

            return true;
        }

        /// 获得栅格数据集的读写属性，读写或只读
        unsafe public RasAccessType GetAccess()
        {
            // Read-only is the default both without a dataset and without band 1, so a missing
            // band is never reported as writable.
            RasAccessType type = RasAccessType.RasAccessType_ReadOnly ;
            if (null == m_pDataSetH)
            {
                return type ;
            }

            void* bandBase = null;
            
            bandBase = null;
            bandBase = Module1.msRSGetRasterBand(m_pDataSetH, 1);    // 最好确保第一个波段层一定存在
            if (null == bandBase)
            {
                return type ;
            }

            // Band 1's access mode is reported for the whole dataset and cast directly onto
            // RasAccessType.
            MSRSAccess access = Module1.msRSGetRasterAccess(bandBase);
            type = (RasAccessType)access;
            return type;
        }

        /// <summary>
        /// Runs the native adaptive stretch on band bandNo. histReMapTab needs at least 256 entries
        /// and serves as input and output; hist is optional, needs 256 entries when given, and is
        /// updated in place. Returns the native result, or -1 without a dataset.
        /// </summary>
        unsafe public int MsComImgAdaptiveALayer(int bandNo, ushort[] histReMapTab, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            // 512 bytes hold 256 ushort entries of two bytes each; the managed table is copied in
            // before the call and copied back after it, so native changes reach the caller.
            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                // 1024 bytes hold 256 entries of four bytes each. Counts go through int on the way
                // in and back through uint on the way out, so in an unchecked context the bit
                // pattern of large counts is kept.
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            // When hist is null the native routine receives a null histogram pointer.
            int iret = Module1.msComImgAdaptiveALayer(m_pDataSetH, bandNo, szShrinkTab, piHist);

            // Both tables are copied back after the native call, so changes the routine made reach
            // the caller's arrays.
            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] =*((ushort*)(((byte*)szShrinkTab) + i * 2)) ;
                if (null != hist)
                {
                    hist[i] = (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }

            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            // FreeHGlobal on IntPtr.Zero does nothing, so this line is harmless when hist was
            // null.
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// <summary>
        /// Same marshalling as MsComImgAdaptiveALayer without a histogram: only histReMapTab is
        /// copied in and back. Returns the native result, or -1 without a dataset.
        /// </summary>
        unsafe public int MsComImgNoneALayer(int bandNo, ushort[] histReMapTab)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }

            int iret = Module1.msComImgNoneALayer(m_pDataSetH, bandNo, szShrinkTab);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
            }
            Marshal.FreeHGlobal((IntPtr)szShrinkTab);

            return iret;
        }

        /// <summary>
        /// Same marshalling as MsComImgAdaptiveALayer, calling the native equalize routine:
        /// histReMapTab round-trips and an optional hist is updated in place.
        /// </summary>
        unsafe public int MsComImgEqualizeALayer(int bandNo, ushort[] histReMapTab, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            int iret = Module1.msComImgEqualizeALayer(m_pDataSetH, bandNo, szShrinkTab, piHist);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
                if (null != hist)
                {
                    hist[i] = (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }

            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// <summary>
        /// Same marshalling as MsComImgAdaptiveALayer; halfWidth is passed unchanged to the native
        /// normalize routine between the table and the histogram.
        /// </summary>
        unsafe public int MsComImgNormalizeALayer(int bandNo, ushort[] histReMapTab, float halfWidth, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            int iret = Module1.msComImgNormalizeALayer(m_pDataSetH, bandNo, szShrinkTab, halfWidth, piHist);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
                if (null != hist)
                {
                    hist[i] = (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }
            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// <summary>
        /// Same marshalling as MsComImgAdaptiveALayer; grayLt, grayRt, x and y go unchanged and
        /// unchecked to the native routine in that order, so their valid ranges are set there.
        /// </summary>
        unsafe public int MsComImgRootALayer(int bandNo, ushort[] histReMapTab, int grayLt, int grayRt, float x, float y, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            int iret = Module1.msComImgRootALayer(m_pDataSetH, bandNo, szShrinkTab, grayLt, grayRt, x, y, piHist);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
                if (null != hist)
                {
                    hist[i] = (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }
            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// <summary>
        /// Same marshalling and argument order as MsComImgRootALayer, calling the native square
        /// routine.
        /// </summary>
        unsafe public int MsComImgSquareALayer(int bandNo, ushort[] histReMapTab, int grayLt, int grayRt, float x, float y, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            int iret = Module1.msComImgSquareALayer(m_pDataSetH, bandNo, szShrinkTab, grayLt, grayRt, x, y, piHist);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
                if (null != hist)
                {
                    hist[i]= (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }
            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// <summary>
        /// Same marshalling and argument order as MsComImgRootALayer, calling the native linear
        /// routine.
        /// </summary>
        unsafe public int MsComImgLinearALayer(int bandNo, ushort[] histReMapTab, int grayLt, int grayRt, float x, float y, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            int iret = Module1.msComImgLinearALayer(m_pDataSetH, bandNo, szShrinkTab, grayLt, grayRt, x, y, piHist);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
                if (null != hist)
                {
                    hist[i] = (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }
            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// <summary>
        /// Same marshalling and argument order as MsComImgRootALayer, calling the native invert
        /// routine.
        /// </summary>
        unsafe public int MsComImgInvertALayer(int bandNo, ushort[] histReMapTab, int grayLt, int grayRt, float x, float y, uint[] hist)
        {
            if (null == m_pDataSetH)
            {
                return -1;
            }

            ushort* szShrinkTab = (ushort*)Marshal.AllocHGlobal(512);
            int i;
            for (i = 0; i < 256; ++i)
            {
                *((ushort*)(((byte*)szShrinkTab) + i * 2)) = histReMapTab[i];
            }
            uint* piHist = null;
            if (null != hist)
            {
                piHist = (uint*)Marshal.AllocHGlobal(1024);

                for (i = 0; i < 256; ++i)
                {
                    *((int*)(((byte*)piHist) + i * 4)) = (int)hist[i];
                }
            }

            int iret = Module1.msComImgInvertALayer(m_pDataSetH, bandNo, szShrinkTab, grayLt, grayRt, x, y, piHist);

            for (i = 0; i < 256; ++i)
            {
                histReMapTab[i] = *((ushort*)(((byte*)szShrinkTab) + i * 2));
                if (null != hist)
                {
                    hist[i] = (uint)(*((int*)(((byte*)piHist) + i * 4)));
                }
            }
            Marshal.FreeHGlobal((IntPtr)szShrinkTab);
            Marshal.FreeHGlobal((IntPtr)piHist);

            return iret;
        }

        /// 打开栅格数据集的一个金字塔层
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool OpenPyramidLayer(Int32 PyLayerNO)
        {
            if (null == m_pDataSetH)
            {
                return false;
            }

            Int32 overViewCount = 0;
            void* bandBase = null;

            bandBase = null;
            overViewCount = 0;
            bandBase = Module1.msRSGetRasterBand(m_pDataSetH, PyLayerNO);
            if (null == bandBase)
            {
                return false;
            }
            overViewCount = Module1.msRSGetOverviewCount(bandBase);

            // A band with no overviews counts as having one, so layer 1 passes the range check.
            // Example: 3 overviews accept 1 to 3, while 0 overviews accept only 1.
            if (overViewCount < 1)
            {
                overViewCount = 1;
            }

            if (PyLayerNO <= 0 || PyLayerNO > overViewCount)
            {
                return false;
            }

            m_lPyLayerNO = PyLayerNO;

            // The number already passed the range check against the overview count before it is
            // narrowed to Int16; a nonzero native result means the layer did not open.
            if (0 != Module1.msRSOpenPyramidLayer(m_pDataSetH, (Int16)PyLayerNO))
            {
                return false;
            }

            return true;
        }

        /// 关闭栅格数据集的一个金字塔层
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool ClosePyramidLayer()
        {
            if (null == m_pDataSetH)
            {
                return false;
            }

            // On failure m_lPyLayerNO keeps its value; only a successful native close resets it to
            // 0.
            if (0 != Module1.msRSClosePyramidLayer(m_pDataSetH))
            {
                return false;
            }

            m_lPyLayerNO = 0;

            return true;
        }

    }
   
}
