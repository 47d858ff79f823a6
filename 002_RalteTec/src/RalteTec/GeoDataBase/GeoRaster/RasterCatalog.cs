/*
 * Wraps a native raster catalog pointer together with the native database it belongs to, and
 * passes catalog work to the native library: close, rename, item removal, metadata sync, save-as
 * and info reads. Most members first check m_pDataCatelog and return false, 0, null or an empty
 * string when it is null. The static DeleteCatalog works from a DataBase and an ID alone. Close
 * releases the catalog through the object pool when m_isOpeByUrl is set, otherwise through
 * rsCloseCatalog, and clears the pointer only on success. The constructors here leave the catalog
 * pointer null, so IsEmpty is true until it is set.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoDataBase.GeoRaster
{
    public class RasterCatalog : IBasCls
    {
        ////栅格数据集目录指针
        private unsafe CRasCatalog* m_pDataCatelog;
        /// <summary>
        /// Native database taken from the DataBase passed in; renaming and GDataBase read it, and
        /// nothing in this class frees it.
        /// </summary>
        private unsafe CGDataBase* m_gdb;
        /// <summary>
        /// Selects how Close releases the catalog: through ObjectPool_Close when true, through
        /// rsCloseCatalog otherwise.
        /// </summary>
        private bool m_isOpeByUrl;
        public unsafe RasterCatalog(DataBase gdb)
      {
         // m_pDataCatelog is not assigned here, so the catalog starts empty and only the database
         // pointer is kept.
         if (gdb != null)
         {
            CGDataBase* value38;
            if (gdb == null)
            {
               value38 = null;
            }
            else
            {
               IntPtr intPtr = gdb.Handle;
               value38 = (CGDataBase*)((void*)intPtr);
            }
            this.m_gdb = value38;
         }
         else
            this.m_gdb = null;
         this.m_isOpeByUrl = false;
      }
        public unsafe RasterCatalog()
        {
            m_pDataCatelog = null;
            m_gdb = null;
            m_isOpeByUrl = false;
        }

        #region IBasCls 成员

        /// <summary>
        /// 返回一个值，该值指定对应的地理数据库对象类的数据句柄
        /// </summary>
        public virtual unsafe System.IntPtr Handle
        {
            get
            {
                IntPtr result;
                // It is IntPtr.Zero until a catalog pointer is set, and again after a successful
                // Close.
                IntPtr intPtr = new IntPtr((void*)this.m_pDataCatelog);
                result = intPtr;
                return result;
            }
        }
        /// <summary>
        /// 返回一个值，该值指定对象当前是否处于空状态：是否已创建对象或对象的对外接口(ActiveX)为空
        /// </summary>
        public unsafe bool IsEmpty()
        {
            bool value39;
            if (this.m_pDataCatelog == null)
            {
                value39 = true;
            }
            else
            {
                value39 = false;
            }
            bool result = value39;
            return result;
        }

        /// <summary>
        /// A new DataBase each call, whose native database is a copy of the one this catalog
        /// belongs to; null when there is none.
        /// </summary>
        public virtual unsafe DataBase GDataBase
        {
            get
            {
                if (this.m_gdb == null)
                {
                    return null;
                }
                // X_GDataBase_Copy fills the fresh DataBase's own handle from m_gdb rather than
                // handing out m_gdb itself.
                DataBase gdb = new DataBase();
                Module1.X_GDataBase_Copy((CGDataBase*)gdb.Handle.ToPointer(), this.m_gdb);
                return gdb;
            }
        }

        /// <summary>
        /// The catalog's ID in its database; 0 when no catalog is open.
        /// </summary>
        public virtual unsafe int ClsID
        {
            get
            {
                if (this.m_pDataCatelog == null)
                {
                    return 0;
                }
                return Module1.rsGetCatalogID(this.m_pDataCatelog);
            }
        }

        public virtual string URL
        {
            get
            {
                // Always empty for a raster catalog, whatever m_isOpeByUrl holds.
                return string.Empty;
            }
        }

        /// <summary>
        /// The catalog's name in its database. Setting it renames the catalog there; a null or
        /// empty name, or a catalog outside a database, changes nothing.
        /// </summary>
        public virtual unsafe string ClsName
        {
            get
            {
                IXClsInfo info = this.ClsInfo;
                return info == null ? string.Empty : info.Name;
            }
            set
            {
                if (this.m_gdb == null || this.m_pDataCatelog == null || string.IsNullOrEmpty(value))
                {
                    return;
                }
                // The name is converted to a narrow native string; if the conversion fails, the
                // setter returns without renaming.
                sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                if (pName == null)
                {
                    return;
                }
                // The rename is addressed through the database by the catalog's ID and the Rcat
                // class type, and the converted string is then released with free.
                Module1.rsSetClsName(this.m_gdb, this.ClsID, (int)XClsType.Rcat, pName);
                Module1.free(pName);
            }
        }
        #endregion



        #region  栅格目录对象特有的属性和方法函数

        /// <summary>
        /// 删除栅格数据集目录
        /// </summary>
        /// <param name="dataBase">栅格目录所属的数据库</param>
        /// <param name="id">栅格目录ID</param>
        /// <returns></returns>
        public static unsafe bool DeleteCatalog(DataBase dataBase, int id)
      {
         CGDataBase* cdataBasePtr = (CGDataBase*)null;
         bool value84;
         // IDs below 1 are rejected before any native call. Only a positive native result counts
         // as success, so 0 or a negative status gives false.
         if (dataBase == null || id < 1)
         {
            value84 = false;
         }
         else
         {
            cdataBasePtr = (CGDataBase*)null;
            IntPtr intPtr = dataBase.Handle;
            cdataBasePtr = (CGDataBase*)((void*)intPtr);
            int value85;
            if (Module1.rsDeleteCatalog(cdataBasePtr, id) > 0)
            {
               value85 = 1;
            }
            else
            {
               value85 = 0;
            }
            value84 = value85 != 0;
         }
         return value84;
      }

        /// <summary>
        /// 关闭栅格目录
        /// </summary>
        /// <returns></returns>
        public unsafe bool Close()
        {
            bool closeflg = false;
            bool value86;

            if (this.m_pDataCatelog == null)
            {
                value86 = closeflg;
            }
            else
            {
                // Pooled catalogs go back through ObjectPool_Close, and the URL flag is cleared
                // only when that call reports success.
                if (m_isOpeByUrl)
                {
                    if (Module1.ObjectPool_Close((void*)m_pDataCatelog, true) > 0)
                        closeflg = true;
                    else
                        closeflg = false;
                    if (closeflg)
                        m_isOpeByUrl = false;
                }
                else
                {
                    if (Module1.rsCloseCatalog(this.m_pDataCatelog) > 0)
                    {
                        closeflg = true;
                    }
                    else
                    {
                        closeflg = false;
                    }
                }
                // The pointer is kept after a failed close, so IsEmpty stays false and Close can
                // be tried again.
                if (closeflg)
                {
                    this.m_pDataCatelog = null;
                }
                value86 = closeflg;
            }
            return value86;
        }

        /// <summary>
        /// 地理数据库对象的类型(GdbCatalog)
        /// </summary>
        public virtual XClsType ClsType
      {
         get
         {
            XClsType result = XClsType.Rcat;
            return result;
         }
      }

        /// <summary>
        /// 地理数据库对象的信息
        /// </summary>
        public virtual unsafe IXClsInfo ClsInfo
      {
         get
         {
            X_CLS_RCAT* x_CLS_RCATPtr = (X_CLS_RCAT*)null;
            RcatInfo result;
            RcatInfo rcatInfo;
            byte[] array = null;
            rcatInfo = null;
            if (this.m_pDataCatelog == null)
            {
               result = null;
            }
            else
            {
               x_CLS_RCATPtr = (X_CLS_RCAT*)null;
               // The info record is a fixed 446-byte block. It is zeroed, filled by
               // rsGetCatalogInfo, copied byte for byte into a managed array and parsed by
               // RcatInfo.Load.
               x_CLS_RCATPtr = (X_CLS_RCAT*)Module1.@new(446u);
               Module1.memset(x_CLS_RCATPtr, 0, 446u);
               if (x_CLS_RCATPtr == null)
               {
                  result = null;
               }
               else if (Module1.rsGetCatalogInfo(this.m_pDataCatelog, x_CLS_RCATPtr) != 1)
               {
                  result = null;
               }
               else
               {
                  array = new byte[446];
                  System.Runtime.InteropServices.Marshal.Copy((IntPtr)((void*)x_CLS_RCATPtr), array, 0, 446);
                  rcatInfo = new RcatInfo();
                  rcatInfo.Load(array);
                  result = rcatInfo;
               }
               // Once the block exists it is deleted on both outcomes, so the returned RcatInfo
               // holds only managed bytes.
               if (x_CLS_RCATPtr != null)
               {
                  Module1.delete(x_CLS_RCATPtr);
                  x_CLS_RCATPtr = null;
               }
            }
            return result;
         }
      }
        /// <summary>
        /// 删除栅格数据集目录中记录：参数类型1
        /// </summary>
        /// <param name="name">数据集目录的列表名称</param>
        /// <returns></returns>
        public unsafe bool RemoveItem(string name)
      {
         sbyte* ptr = null;
         bool result;
         int num86 = 0;
         // The name is converted before the emptiness checks, so the early-return path also passes
         // ptr to dyb.
         ptr = Module1.ManagedString2UnmanagedStringA(name);
         if (this.m_pDataCatelog == null || name == null)
         {
            if (ptr != null)
            {
               Module1.dyb(ptr);
               ptr = null;
            }
            result = false;
         }
         else
         {
            // The item is matched by name in the native catalog, and any result above 0 means
            // success.
            num86 = Module1.rsDeleteItemByName(this.m_pDataCatelog, ptr);
            Module1.dyb(ptr);
            ptr = null;
            bool value81;
            if (num86 > 0)
            {
               value81 = true;
            }
            else
            {
               value81 = false;
            }
            result = value81;
         }
         return result;
      }

        /// <summary>
        /// 删除栅格数据集目录中记录：参数类型2
        /// </summary>
        /// <param name="index">数据集目录的列表索引</param>
        /// <returns></returns>
        public unsafe bool RemoveItem(int index)
      {
         bool result;
         // Item indexes start at 1; 0 and negative indexes return false without a native call.
         if (this.m_pDataCatelog == null || index < 1)
         {
            result = false;
         }
         else
         {
            int value82;
            if (Module1.rsDeleteItem(this.m_pDataCatelog, index) > 0)
            {
               value82 = 1;
            }
            else
            {
               value82 = 0;
            }
            result = (value82 != 0);
         }
         return result;
      }

        /// <summary>
        /// 删除栅格数据集目录中的所有记录
        /// </summary>
        /// <returns></returns>
        public unsafe bool RemoveAll()
      {
         bool result;
         if (this.m_pDataCatelog == null)
         {
            result = false;
         }
         else
         {
            int value83;
            // As in RemoveItem, only a positive native result gives true.
            if (Module1.rsDeleteAllItem(this.m_pDataCatelog) > 0)
            {
               value83 = 1;
            }
            else
            {
               value83 = 0;
            }
            result = (value83 != 0);
         }
         return result;
      }
        /// <summary>
        /// 同步栅格目录的元数据
        /// </summary>
        /// <returns></returns>
        public unsafe bool SyncMetadata()
        {
            int num;
            bool result;
            if (this.m_pDataCatelog == null)
            {
                result = false;
            }
            else
            {
                num = 0;
                // A positive result from fei means success; an empty catalog returns false without
                // calling it.
                num = Module1.fei(this.m_pDataCatelog);
                bool value68;
                if (num > 0)
                {
                    value68 = true;
                }
                else
                {
                    value68 = false;
                }
                result = value68;
            }
            return result;
        }


        /// <summary>
        /// 将当前目录另存。
        /// </summary>
        /// <param name="outGDB"></param>
        /// <param name="newCatalogName"></param>
        /// <returns></returns>
        public unsafe int SaveCatalogAs(DataBase outGDB, string newCatalogName)
      {
         sbyte* ptr;
         int result;
         // A null or whitespace-only name, a null target database or an empty catalog returns 0
         // without a native call.
         if (this.m_pDataCatelog == null || outGDB == null || newCatalogName == null || newCatalogName.Trim() == "")
         {
            result = 0;
         }
         else
         {
            int value66;
            CGDataBase* cGDataBasePtr;
            IntPtr intPtr = outGDB.Handle;
            cGDataBasePtr = (CGDataBase*)((void*)intPtr);
            ptr = Module1.ManagedString2UnmanagedStringA(newCatalogName);
            // The native result is returned unchanged rather than mapped to a bool, and the
            // converted name goes to dyb right after the call.
            value66 = Module1.rsSaveCatalogAs(this.m_pDataCatelog, cGDataBasePtr, ptr);
            Module1.dyb(ptr);
            result = value66;
         }
         return result;
      }
        #endregion
    }
}
