/*
 * Keeps managed objects for each section of a native geographic metadata object and moves data
 * between the two sides at fixed points. OnInitGeoMetadata fills the section fields from the
 * native object on construction and after a successful FromXML. UpdateMeta pushes them back before
 * ToXML and SaveAsFile. Property setters only swap the managed references, so changes reach the
 * native object at the next export. UpdateMeta never writes Fields, SRef or EntityDes, and Dispose
 * frees only the native metadata.
 */
using System;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Metadata
{
	public unsafe partial class GeoMetadata : IDisposable
	{
        /// <summary>
        /// 构造元数据对象：创建一个空的本地元数据对象，并由它建立各部分的托管对象
        /// </summary>
        public GeoMetadata()
        {
            m_native = new NativeMetadataHandle();
            // Memory of CGeoMetadata size comes from Module1.@new and is owned by the handle.
            m_native.op_Assign((CGeoMetadata*)Module1.@new((uint)sizeof(CGeoMetadata)));
            // This call must follow the assignment, because it reads every section through
            // m_native. With a null native object it would leave all sections null.
            OnInitGeoMetadata();
        }

        /// <summary>
        /// Rebuilds the managed sections from the native object: each section object wraps the
        /// native object's own record (disposing it leaves that record alone), and each range is
        /// read into a new rectangle. Fields, spatial reference and entity description are held
        /// only here and stay as they are.
        /// </summary>
        private void OnInitGeoMetadata()
        {
            CGeoMetadata* p = (CGeoMetadata*)m_native;
            if (p == null)
                return;

            m_identification = new MDIdentification((IntPtr)Module1.MetadataGetIdentification(p));
            m_nativeEnv = new MDNativeEnv((IntPtr)Module1.MetadataGetNativeEnv(p));
            m_product = new MDProduct((IntPtr)Module1.MetadataGetProduct(p));
            m_disttribution = new MDDistribution((IntPtr)Module1.MetadataGetDistribution(p));
            m_doc = new MDDocument((IntPtr)Module1.MetadataGetDocument(p));

            double* gcs = Module1.MetadataGetGCSRange(p);
            // A new Rect is built on every call, so a Rect obtained from GCSRange before FromXML
            // is no longer the one held afterwards.
            m_GCSExtent = new RalteTec.GeoObjects.Geometry.Rect(gcs[0], gcs[1], gcs[2], gcs[3]);
            double* prg = Module1.MetadataGetPRGRange(p);
            m_projExtent = new RalteTec.GeoObjects.Geometry.Rect(prg[0], prg[1], prg[2], prg[3]);
        }

        /// <summary>
        /// Pushes the managed sections into the native object: a section object that is not the
        /// native object's own record is copied into that record, and the ranges are written back
        /// as XMin, YMin, XMax, YMax. Returns false when no native object is attached.
        /// </summary>
        private bool UpdateMeta()
        {
            CGeoMetadata* p = (CGeoMetadata*)m_native;
            if (p == null)
                return false;

            // The pointer comparison skips the call in the usual case, where the section still
            // wraps the record that OnInitGeoMetadata took from the native object.
            CMDIdentification* ident = Module1.MetadataGetIdentification(p);
            if (m_identification != null && (CMDIdentification*)m_identification.Handle.ToPointer() != ident)
                Module1.bkz(ident, (CMDIdentification*)m_identification.Handle.ToPointer());

            CMDNativeEnv* env = Module1.MetadataGetNativeEnv(p);
            if (m_nativeEnv != null && (CMDNativeEnv*)m_nativeEnv.Handle.ToPointer() != env)
                Module1.bky(env, (CMDNativeEnv*)m_nativeEnv.Handle.ToPointer());

            CMDProduct* product = Module1.MetadataGetProduct(p);
            if (m_product != null && (CMDProduct*)m_product.Handle.ToPointer() != product)
                Module1.MDProductCopy2(product, (CMDProduct*)m_product.Handle.ToPointer());

            CMDDistribution* dist = Module1.MetadataGetDistribution(p);
            if (m_disttribution != null && (CMDDistribution*)m_disttribution.Handle.ToPointer() != dist)
                Module1.MDDistributionCopy2(dist, (CMDDistribution*)m_disttribution.Handle.ToPointer());

            CMDDocument* doc = Module1.MetadataGetDocument(p);
            if (m_doc != null && (CMDDocument*)m_doc.Handle.ToPointer() != doc)
                Module1.MDDocumentCopy2(doc, (CMDDocument*)m_doc.Handle.ToPointer());

            if (m_GCSExtent != null)
            {
                double* gcs = Module1.MetadataGetGCSRange(p);
                // For a Rect with XMin 100, YMin 20, XMax 110 and YMax 30, the native array
                // becomes {100, 20, 110, 30}. The values are written through the pointer the
                // getter returns, directly into the native object.
                gcs[0] = m_GCSExtent.XMin; gcs[1] = m_GCSExtent.YMin;
                gcs[2] = m_GCSExtent.XMax; gcs[3] = m_GCSExtent.YMax;
            }
            if (m_projExtent != null)
            {
                double* prg = Module1.MetadataGetPRGRange(p);
                prg[0] = m_projExtent.XMin; prg[1] = m_projExtent.YMin;
                prg[2] = m_projExtent.XMax; prg[3] = m_projExtent.YMax;
            }
            return true;
        }


        /// <summary>
        /// 对象句柄，该方法仅供GAPI自身使用
        /// </summary>
        public IntPtr Handle
        {
            get { return new IntPtr((CGeoMetadata*)m_native); }
        }

        /// <summary>
        /// 标识信息
        /// </summary>
        public MDIdentification Ident
        {
            // The getters report null when no native object is attached, even if a section is
            // still held.
            get { return (CGeoMetadata*)m_native == null ? null : m_identification; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                // The assigned object is not copied now. UpdateMeta copies it into the native
                // record at the next ToXML or SaveAsFile, so any edits made to it until then are
                // included.
                m_identification = value;
            }
        }

        /// <summary>
        /// 本地环境
        /// </summary>
        public MDNativeEnv Environment 
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_nativeEnv; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                // Null values are ignored, so a setter cannot clear a section.
                m_nativeEnv = value;
            }

        }

        /// <summary>
        /// 实体类描述信息
        /// ECLSSINFO界面类型
        /// </summary>
        public IEntityDesc EntityDes
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_EntityDes; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                // UpdateMeta does not write this value, so setting it changes neither the native
                // object nor the output of ToXML.
                m_EntityDes = value;
            }
        }

        /// <summary>
        /// 实体集类型
        /// </summary>
        public short EntityType
        {
            // Read straight from the native object on each call; -1 stands for no native object.
            get { return (CGeoMetadata*)m_native == null ? (short)(-1) : Module1.GetMetadataEntityType((CGeoMetadata*)m_native); }
        }

        /// <summary>
        /// 基于经纬线的范围类
        /// </summary>
        public RalteTec.GeoObjects.Geometry.Rect GCSRange
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_GCSExtent; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                // The Rect is kept by reference and read at the next UpdateMeta, so changing its
                // coordinates later still changes the exported range.
                m_GCSExtent = value;
            }

        }

        /// <summary>
        /// 基于投影平面的范围类
        /// </summary>
        public RalteTec.GeoObjects.Geometry.Rect PRGRange
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_projExtent; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                m_projExtent = value;
            }
        }

        /// <summary>
        /// 字段属性集
        /// </summary>
        public RalteTec.GeoObjects.Att.Fields Fields
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_fields; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                // Like SRef, the field set stays on the managed side, and UpdateMeta leaves the
                // native fields as they are.
                m_fields = value;
            }
        }

        /// <summary>
        /// 空间参考
        /// </summary>
        public RalteTec.GeoObjects.SpatialRef.SRefData SRef
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_sref; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                m_sref = value;
            }
        }

        /// <summary>
        /// 产品描述
        /// </summary>
        public MDProduct Product 
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_product; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                // The product, distribution and document setters use the same deferred copy as
                // Ident.
                m_product = value;
            }
        }

        /// <summary>
        /// 分发信息
        /// </summary>
        public MDDistribution Dist 
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_disttribution; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                m_disttribution = value;
            }
        }

        /// <summary>
        /// 文档信息
        /// </summary>
        public MDDocument Document
        {
            get { return (CGeoMetadata*)m_native == null ? null : m_doc; }
            set
            {
                if ((CGeoMetadata*)m_native == null || value == null)
                    return;

                m_doc = value;
            }

        }

        /// <summary>
        /// 获取XML字符串
        /// </summary>
        /// <returns>XML字符串</returns>
        public string ToXML()
        {
            if ((CGeoMetadata*)m_native == null)
                return null;

            // Syncing first makes the XML include section objects and ranges assigned since the
            // last sync.
            if (UpdateMeta() == false)
                return null;

            string xml = Module1.UnManagedString2ManagedStringA(Module1.MetadataToXML((CGeoMetadata*)m_native));

            return xml;
        }

        /// <summary>
        /// 从XML字符串提取数数据
        /// </summary>
        /// <param name="strXML">XML字符串</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool FromXML(string strXML)
        {
            if((CGeoMetadata*)m_native == null || strXML == null)
                return false;

            int ret = 0;
            sbyte* ptr = Module1.ManagedString2UnmanagedStringA(strXML);

            ret = Module1.MetadataFromXML((CGeoMetadata*)m_native, ptr);

            // The converted buffer is freed whether parsing succeeds or not.
            if(ptr != null)
            {
                Module1.FreeUnmanagedBuffer(ptr);
                ptr = null;
            }
            
            if(ret <= 0)
                return false;

            // Sections are rebuilt only after a successful parse. On failure the managed objects
            // keep their earlier values, including any not yet pushed.
            OnInitGeoMetadata();
            
            return true;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>成功则返回true,否则返回false</returns>
        public bool SaveAsFile(string filePath)
        {
            UnmanagedString ptr = null;
            if ((CGeoMetadata*)m_native == null)
                return false;

            int ret = 0;
            // UpdateMeta runs before the path check, so even with a null path the native object is
            // synced before false is returned.
            if (UpdateMeta() == false)
                return false;
            if (null == filePath)
                return false;

            // The UnmanagedString is disposed when the using block ends, after the save call has
            // used its buffer.
            using (ptr = new UnmanagedString())
            {
                ptr.op_Assign(Module1.ManagedString2UnmanagedStringA(filePath));

                ret = Module1.MetadataSaveAsFile((CGeoMetadata*)m_native, (sbyte*)ptr);
            }

            if (ret > 0)
                return true;

            return false;
        }


		#region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Only the native handle is disposed; the section fields are not disposed here.
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedState() { }

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

    #region Members

        readonly NativeMetadataHandle m_native;
        /// <summary>
        /// The section fields start as wrappers of the native object's own records, and setters or
        /// FromXML replace them.
        /// </summary>
        MDIdentification m_identification;
        MDNativeEnv m_nativeEnv;
        IEntityDesc m_EntityDes;
        /// <summary>
        /// Ranges are kept as managed Rects, and only UpdateMeta writes them into the native range
        /// arrays.
        /// </summary>
        RalteTec.GeoObjects.Geometry.Rect m_GCSExtent;
        RalteTec.GeoObjects.Geometry.Rect m_projExtent;
        RalteTec.GeoObjects.Att.Fields m_fields;
        RalteTec.GeoObjects.SpatialRef.SRefData m_sref;
        MDProduct m_product;
        MDDistribution m_disttribution;
        MDDocument m_doc;

    #endregion

	}
}
