/*
 * Holds a native lace info struct and gives managed access to its fields. Gaps, adjust mode and
 * draw order are read and written directly through the pointer. Corner entries are copied in and
 * out at a fixed 72-byte stride, and the line and border lists are copied out element by element
 * from native containers. The parameterless constructor allocates and owns the struct, while the
 * handle constructor borrows one; only owned memory goes to EFree on Dispose. Every member returns
 * null, false or zero, or does nothing, when the pointer is null.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;


namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: LaceInfo
    /// <para>接图表要素（公里网、经纬网、自定义网、接图表、行列号、图名、图号）要素信息类</para>
    /// </summary>
    public class LaceInfo : System.IDisposable
    {

		#region 内部函数
		#region 内部变量
        /// <summary>
        /// Null after Dispose; every member treats null as no data.
        /// </summary>
        unsafe private CGLaceInfo* m_native; // buffer pointer
		unsafe private bool m_isFree;
		#endregion
        
        #region Constractor/Destractor
        unsafe public LaceInfo(IntPtr handle)
        {

            // Adopts the address without taking ownership, so Dispose will not release it.
            m_native = (CGLaceInfo*)handle.ToPointer();       
            m_isFree = false;          
        }
        /// <summary>
        /// 构造函数
        /// </summary> 
        unsafe public LaceInfo() 
        {        
            // Allocates exactly one CGLaceInfo through ECreate; setting m_isFree next makes this
            // instance responsible for releasing it.
            m_native = (CGLaceInfo*)Module1.ECreate(sizeof(CGLaceInfo));
            m_isFree = true;          
        }

        private unsafe void FreeInstance()
        {			
            // The ownership flag keeps borrowed structs, such as one passed in by address, away
            // from EFree.
            if ( m_native != null && m_isFree )
            {
                void* m_p = Module1.EFree( m_native );            
            }
            m_native = null;
        }
		#endregion
		#endregion
          /// <summary>
         /// native指针
        /// </summary>
        public unsafe System.IntPtr Handle
        {
            get
            {
                // Returns the struct address as is, so native calls such as the one in
                // Lace.GetInfo can fill it directly.
                return new IntPtr(m_native);
            }
        }

      
        /// <summary>
        /// 克隆接图表要素的属性信息副本
        /// </summary> 
        /// <returns>返回一个克隆的接图表要素（公里网、经纬网、自定义网、接图表、行列号、图名、图号）要素信息实例</returns>
        public unsafe LaceInfo Clone()
        {
            LaceInfo _cloneInstance = null;

            // The clone always gets its own buffer from the parameterless constructor, so it owns
            // its copy.
            _cloneInstance = new LaceInfo();
			// The new buffer is passed first and this instance's buffer second.
			Module1.ECntLaceInfoCopy( _cloneInstance.m_native, m_native );
           

            return _cloneInstance;
        }         

        /// <summary>
        /// 获取或设置接图表要素边角标记
        /// </summary>
        public unsafe bool CornerSub
        {
            get
            {
                // Reads the struct field directly; no native function is called.
                if(m_native != null)
                    return m_native->bCornerSub;
                else
                    return false;
            }
            set
            {
                // Writes only when the struct exists; otherwise the value is dropped.
                if(m_native != null)
                    m_native->bCornerSub = value; 
            }
        }
        /// <summary>
        /// 设置接图表要素边角注记信息
        /// </summary>
        /// <param name="info">接图表要素边角注记信息</param>
        public unsafe void SetCornerSub(LaceCornerSubInfo[] info)
        {
            // A null array or a missing struct makes the call do nothing.
            if(m_native == null || info == null)
                return;
            // 实际长度
            int iLength = info.Length;
            // 最多取4个
            if(iLength > 4)
                iLength = 4;
            // Only the first four entries are written; with six entries, for example, indexes 4
            // and 5 are ignored.
            for(int i=0;i<iLength;i++)
            {
                // A null entry is skipped, leaving that corner's native bytes as they were.
                if(info[i] == null)
                    continue;
                
                // Each corner entry takes 72 bytes; for example corner 2 starts 144 bytes after
                // stCornerSub.
                System.IntPtr ptr = new IntPtr((byte*)m_native->stCornerSub + i* 72); // sizeof(LACE_CONERSUB_INFO)            
                // StructureToPtr writes the entry into its slot of the native array.
                info[i].StructureToPtr(ptr);
            }
        }
        /// <summary>
        /// 获取接图表要素边角注记信息
        /// </summary>
        /// <returns>返回接图表要素边角注记信息</returns>
        public unsafe LaceCornerSubInfo[] GetCornerSub()
        {              
            LaceCornerSubInfo[] _info = null;
            _info = null;
            if(m_native != null)
            {
                // Always four entries, one per native corner slot, however many SetCornerSub
                // wrote.
                _info = new LaceCornerSubInfo[4];
                // 进行数据赋值
                for(int i=0; i<4; i++)
                {
                    _info[i] = new LaceCornerSubInfo();
                    // Uses the same 72-byte stride as SetCornerSub.
                    System.IntPtr ptr = new IntPtr((byte*)m_native->stCornerSub + i* 72); // sizeof(LACE_CONERSUB_INFO)
                    // Each entry is filled from its own 72-byte slot.
                    _info[i].PtrToStructure(ptr);
                }
            }

            return _info;
        }

        /// <summary>
        /// 获取接图表要素边线信息
        /// </summary>
        /// <returns>返回接图表要素边线信息</returns>
        public unsafe List<LaceLineInfo> GetLines()
        {                
             List<LaceLineInfo>	_info = null;
            _info = null;
            if(m_native != null)
            {
                // An empty native container gives an empty list, while a missing struct gives
                // null.
                _info = new List<LaceLineInfo>();
                // The size is queried on each pass; stLine uses the ECntGeoGTKeep functions, while
                // the border lists use ECntGtKeep.
                for( int i=0; i<Module1.ECntGeoGTKeepSize(&m_native->stLine); i++ )
                {
                    _info.Add(new LaceLineInfo());
                    // Each element pointer fills a new LaceLineInfo at the same index, so list
                    // order follows native order.
                    System.IntPtr ptr = new IntPtr( Module1.ECntGeoGTKeepAt(&m_native->stLine, i ));
                    _info[i].PtrToStructure(ptr);
                }
            }
            return _info;
         }
        /// <summary>
        /// 获取左侧接图表要素注记信息
        /// </summary>
        /// <returns>返回左侧接图表要素注记信息</returns>
        public unsafe List<LaceBorderSubInfo> GetLeftSubs()
        {               
             List<LaceBorderSubInfo>	_info = null;
            _info = null;
            if(m_native != null)
            {
                _info = new List<LaceBorderSubInfo>();
                // Same copy loop as GetLines, but it goes through the ECntGtKeep functions over
                // stLeftSub.
                for( int i=0; i<Module1.ECntGtKeepSize(&m_native->stLeftSub); i++ )
                {
                    _info.Add(new LaceBorderSubInfo());
                    System.IntPtr ptr = new IntPtr(Module1.ECntGtKeepAt(&m_native->stLeftSub, i ));
                    _info[i].PtrToStructure(ptr);
                }
            }
            return _info;
        }
        /// <summary>
        /// 获取上侧接图表要素注记信息
        /// </summary>
        /// <returns>返回上侧接图表要素注记信息</returns>
        public unsafe List<LaceBorderSubInfo> GetTopSubs()
        {                
             List<LaceBorderSubInfo>	_info = null;
            _info = null;
            if(m_native != null)
            {
                _info = new List<LaceBorderSubInfo>();
                // Same loop, over stTopSub.
                for( int i=0; i<Module1.ECntGtKeepSize(&m_native->stTopSub); i++ )
                {
                    _info.Add(new LaceBorderSubInfo());
                    System.IntPtr ptr = new IntPtr(Module1.ECntGtKeepAt(&m_native->stTopSub, i ));
                    _info[i].PtrToStructure(ptr);
                }
            }
            return _info;
        }
        /// <summary>
        /// 获取右侧接图表要素注记信息
        /// </summary>
        /// <returns>返回右侧接图表要素注记信息</returns>
        public unsafe List<LaceBorderSubInfo> GetRightSubs()
        {                
             List<LaceBorderSubInfo>	_info = null;
            _info = null;
            if(m_native != null)
            {
                _info = new List<LaceBorderSubInfo>();
                // Same loop, over stRightSub.
                for( int i=0; i<Module1.ECntGtKeepSize(&m_native->stRightSub); i++ )
                {
                    _info.Add(new LaceBorderSubInfo());
                    System.IntPtr ptr = new IntPtr(Module1.ECntGtKeepAt(&m_native->stRightSub, i ));
                    _info[i].PtrToStructure(ptr);
                }
            }
            return _info;
        }
        /// <summary>
        /// 获取下侧接图表要素注记信息
        /// </summary>
        /// <returns>返回下侧接图表要素注记信息</returns>
        public unsafe List<LaceBorderSubInfo> GetBottomSubs()
        {                
             List<LaceBorderSubInfo>	_info = null;
            _info = null;
            if(m_native != null)
            {
                _info = new List<LaceBorderSubInfo>();
                // Same loop, over stBottomSub.
                for( int i=0; i<Module1.ECntGtKeepSize(&m_native->stBottomSub); i++ )
                {
                    _info.Add(new LaceBorderSubInfo());
                    System.IntPtr ptr = new IntPtr(Module1.ECntGtKeepAt(&m_native->stBottomSub, i ));
                    _info[i].PtrToStructure(ptr);
                }
            }
            return _info;
        }
        /// <summary>
        /// 获取关闭处外侧接图表要素注记信息
        /// </summary>
        /// <returns>返回关闭处外侧接图表要素注记信息</returns>
        public unsafe List<LaceBorderSubInfo> GetCloseSubs()
        {                
             List<LaceBorderSubInfo>	_info = null;
            _info = null;
            if(m_native != null)
            {
                _info = new List<LaceBorderSubInfo>();
                // Same loop, over stCloseSub.
                for( int i=0; i<Module1.ECntGtKeepSize(&m_native->stCloseSub); i++ )
                {
                    _info.Add(new LaceBorderSubInfo());
                    System.IntPtr ptr = new IntPtr(Module1.ECntGtKeepAt(&m_native->stCloseSub, i ));
                    _info[i].PtrToStructure(ptr);
                }
            }
            return _info;
        }

        /// <summary>
        /// 获取或设置左侧注记信息至边线之间的间距
        /// </summary>
        public unsafe double GapLeft
        {
            get
            {
                // The gap getters and setters read and write struct fields directly, with no
                // native call; with no struct, the getter returns 0.0 and the setter is ignored.
                if(m_native != null)
                    return m_native->fGapLeft;
                else
                    return 0.0;
            }
            set
            {
                // The value is stored as given, with no range check.
                if(m_native != null)
                    m_native->fGapLeft = value; 
            }
        }
        /// <summary>
        /// 获取或设置右侧注记信息至边线之间的间距
        /// </summary>
        public unsafe double GapRight
        {
            get
            {
                if(m_native != null)
                    return m_native->fGapRight;
                else
                    return 0.0;
            }
            set
            {
                if(m_native != null)
                    m_native->fGapRight = value; 
            }
        }
        /// <summary>
        /// 获取或设置上侧注记信息至边线之间的间距
        /// </summary>
        public unsafe double GapTop
        {
            get
            {
                if(m_native != null)
                    return m_native->fGapTop;
                else
                    return 0.0;
            }
            set
            {
                if(m_native != null)
                    m_native->fGapTop = value; 
            }
        }
        /// <summary>
        /// 获取或设置下侧注记信息至边线之间的间距
        /// </summary>
        public unsafe double GapBottom
        {
            get
            {
                if(m_native != null)
                    return m_native->fGapBottom;
                else
                    return 0.0;
            }
            set
            {
                if(m_native != null)
                    m_native->fGapBottom = value; 
            }
        }
        /// <summary>
        /// 获取或设置关闭处注记信息至边线之间的间距
        /// </summary>
        public unsafe double GapClose
        {
            get
            {
                if(m_native != null)
                    return m_native->fGapClose;
                else
                    return 0.0;
            }
            set
            {
                if(m_native != null)
                    m_native->fGapClose = value; 
            }
        }

        /// <summary>
        /// 获取或设置边角注记的形式（两种形式）
        /// <para>0：边角注记独立对齐；1：在角隅点处自动衔接</para>
        /// </summary>
        public unsafe byte AdjustMode
        {
            get
            {
                // Stored natively as SByte; the Byte cast means the documented modes 0 and 1 read
                // back unchanged.
                if(m_native != null)
                    return (byte)(m_native->byAdjustMode);
                else
                    return 0;
            }
            set
            {
                // Values above 127 become negative when stored, for example 200 as -56, and read
                // back as 200 through the getter's Byte cast.
                if(m_native != null)
                    m_native->byAdjustMode = (SByte)value;    
            }
        }
        /// <summary>
        /// 获取或设置边线与边角以及边线与边线相交时的压盖关系（由高到低）
        /// <para>0：g边（左、右边）线 -> b边（上、下边）线 -> 边角注记</para>
        /// <para>1：b边（上、下边）线 -> g边（左、右边）线 -> 边角注记</para>
        /// </summary>
        public unsafe byte DrawOrder
        {
            get
            {
                // Same SByte storage and casts as AdjustMode, with orders 0 and 1 documented.
                if(m_native != null)
                    return (byte)(m_native->byDrawOrder);
                else
                    return 0;
            }
            set
            {
                if(m_native != null)
                    m_native->byDrawOrder = (SByte)value;    
            }
        }

        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag does not change the work, since both branches call FreeInstance.
            if (disposing)
            {       
                //清理托管资源
                FreeInstance();
            }
            else
            {
                //清理非托管资源
                FreeInstance();
            }
        }

        /// <summary>
        /// Safe to repeat, because FreeInstance nulls the pointer and its check then skips EFree.
        /// </summary>
        public void Dispose()
        {
            //必须为true
            Dispose(true);         

            //通知垃圾回收器不再调用终结器Finalize方法了  
		    System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
