/*
 * Wraps a native CGLayoutViewPort, received as an IntPtr, and forwards zoom, scroll, resize,
 * bookmark and frame-viewport requests to Module1. Every member first checks the stored pointer.
 * When it is null, queries return 0 or null, actions return false and setters do nothing;
 * otherwise a native int result counts as success only when it is greater than zero. The same
 * pointer is also stored, cast to CGViewPort, in the base field m_native_bas. Returned objects
 * (Display, Layout, FrameViewPort) are new wrappers built on each call, and this view port is
 * passed as parent where the constructor takes one.
 */
using System;

namespace RalteTec.GeoMap
{
    //功能：布局窗
    //说明：布局窗统一管理控制该布局窗中视口，它是布局图的视图
    public class LayoutViewPort : ViewPort 
    {
        /// <summary>
        /// Set once by the constructor; a zero handle leaves it null, and every member treats that
        /// as having no view port.
        /// </summary>
        private unsafe  CGLayoutViewPort* m_native;
        private Object m_parent;

        //构造函数
        //说明：内部使用，用户不能直接调用
        public unsafe LayoutViewPort(  System.IntPtr handle,  Object parent) 
        {
            // ToPointer on IntPtr.Zero gives null, so a zero handle produces a view port whose
            // members all fall back to their defaults.
            m_native = (  CGLayoutViewPort*) handle.ToPointer();
        // The flag stays false only if an assignment below throws, in which case finally calls
        // Dispose(true) before the exception leaves the constructor.
        bool constructed = false;
        try
	        {
            m_parent = parent;
            m_native_bas = (  CGViewPort*)  m_native;
            m_bfree = false;
            // Set last, after every field is assigned, so any earlier exception leaves it false.
            constructed = true;
	        }
	        finally
	        {
		        if (!constructed)
		        {
			        this.Dispose(true);
		        }
	        }

            		
        }

        //取得当前显示模式
        //返回值：当前显示模式类
        public unsafe  Display  Display
        {
            get
            {
                Display _retVal;
                System.IntPtr _t0;
                
                // A missing native view port gives null rather than a Display built around a zero
                // pointer.
                if( m_native == null) 
                {
                    _retVal = null;
                }
                else 
                {
		            // Each read builds a new Display around whatever pointer the native call
		            // returns, so two reads never give the same object instance.
		            CGDisplay* pDisplay= Module1.GetDisplay(m_native);
                    _t0 = new System.IntPtr((void*)(pDisplay));
		            _retVal = new Display(_t0);
                }
                return _retVal;
            }
        }


        //取得绑定布局图
        //返回值：布局图
        public  unsafe  Layout GetLayout() 
        {
            Layout _retVal;
            System.IntPtr _t0;

            if( m_native == null) 
            {
                _retVal = null;
            }
            else 
            {
                // A null native layout gives null; otherwise every call builds a new Layout with
                // this view port as its parent.
                CGLayout* pLayout= Module1.GetLayout(m_native);
                if(pLayout != null)
                {
                    _t0 = new System.IntPtr((void*)(pLayout));
                    _retVal = new Layout(_t0,this);
                }
                else
                {
                    _retVal = null;
                }
            }

            return _retVal;

        }


        //恢复布局ViewPort
        //参数：器强制更新布局
        public  unsafe  bool Restore(bool bRefresh) 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false;
            }
            else 
            {
               	 // Only a positive result is success: 0 and negative returns both map to false.
               	 _tt0 = 
             Module1.Restore(m_native,bRefresh);
		        if(_tt0 > 0)
		        {
			        _retVal = true;
		        }
		        else
		        {
			        _retVal = false;
		        }
            }
            return _retVal;
        }


        //取得当前布局显示比例尺
        public  unsafe  int GetZoomPercent() 
        {
            int _retVal;

            if( m_native == null) 
            {
                _retVal = 0;
            }
            else 
            {
                // The percent comes straight from the native side, with no range check here.
                _retVal = Module1.GetZoomPercent(m_native);
            }

            return _retVal;
        }

        //设定当前布局显示比例尺
        public  unsafe  bool ZoomToPercent(int percent) 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false;
            }
            else 
            {
        	    // percent is forwarded unchanged, and this method does no clamping to
        	    // MinZoomPercent or MaxZoomPercent.
        	    _tt0 = 
             Module1.ZoomToPercent(m_native,percent);
		        if(_tt0 > 0)
		        {
			        _retVal = true;
		        }
		        else
		        {
			        _retVal = false;
		        }
            }

            return _retVal;
        }

        //全幅显示布局视窗
        public  unsafe  bool ZoomToWhole() 
        {         
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		         // ZoomToWhole, ZoomToWidth and ZoomToHeight differ only in which native function
		         // they call; each maps a positive result to true.
		         _tt0 = Module1.ZoomToWhole(m_native);
		         if(_tt0 > 0)
		         {
                     _retVal = true;
		         }
		         else
		         {
                     _retVal = false;
		         }
             }
            return _retVal;

        }

        //按窗口宽度显示布局视窗
        public  unsafe  bool ZoomToWidth() 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		        _tt0 = Module1.ZoomToWidth(m_native);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
            }
            return _retVal;

        }

        //按窗口高度显示布局视窗
        public  unsafe  bool ZoomToHeight() 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		      _tt0 = Module1.ZoomToHeight(m_native);
		        if(_tt0 > 0)
		        {
                     _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
            }
            return _retVal;
         }

        //取得最大显示比例尺
        //设定最大显示比例尺
        public  unsafe  int MaxZoomPercent
        {
            get
            {
                int _retVal;
                if( m_native == null) 
                {
                    _retVal = 0;
                }
                else 
                {
                    _retVal = Module1.GetMaxZoomPercent(m_native);
                }
                return _retVal;
            }
            set
            {
                // With no native view port the assigned value is silently dropped.
                if( m_native == null) 
                {
                }
                else 
                {
                    // The value is sent without being compared with MinZoomPercent.
                    Module1.SetMaxZoomPercent(m_native,value);
                }
            }
        }


        //取得最小显示比例尺
        //设定最小显示比例尺
        public  unsafe  int MinZoomPercent
        {
            get
            {
                int _retVal;
                if( m_native == null) 
                {
                    _retVal = 0;
                }
                else 
                {
                    _retVal = Module1.GetMinZoomPercent(m_native);
                }
                return _retVal;
            }
            set
            {
                if( m_native == null) 
                {
                }
                else 
                {
		            // Likewise forwarded without being compared with MaxZoomPercent.
		            Module1.SetMinZoomPercent(m_native,value);

                }
            }
        }

        //选中集显示
        public  unsafe  bool ZoomToSelectSet() 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		      _tt0 = Module1.ZoomToSelectSet(m_native);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
            }
            return _retVal;

        }

        //更新变换矩阵
        public  unsafe  bool UpdateTransformation() 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		      _tt0 = Module1.UpdateTransformation(m_native);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
            }
            return _retVal;

        }

        //更新所有框变换矩阵
        public  unsafe  bool UpdateAllFrameTransformation() 
        {

            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		      _tt0 =  Module1.UpdateAllFrameTransformation(m_native);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
            }
            return _retVal;
        }

        //响应消息
        public  unsafe  bool OnSize (int cx, int cy) 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
      
		      // cx and cy reach the native call unchanged, and the result follows the same
		      // positive-only success rule.
		      _tt0 = Module1.OnSize(m_native, cx,  cy);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
 
            }
            return _retVal;

        }
        public  unsafe  bool OnHScroll(ScrollBarCode code,  int pos) 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
      
		      // The managed ScrollBarCode is cast to the global ScrollBarCode by numeric value, so
		      // the two enums must keep the same member values.
		      _tt0 =  Module1.OnHScroll(m_native,(global::ScrollBarCode) code,  pos);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
 
            }
            return _retVal;

        }
        public  unsafe  bool OnVScroll(ScrollBarCode code,  int pos) 
        {
            bool _retVal;
            int _tt0;

            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
      
		      // Same enum conversion as OnHScroll, here for the vertical bar.
		      _tt0 = Module1.OnVScroll(m_native, (global::ScrollBarCode) code,  pos);
		        if(_tt0 > 0)
		        {
                    _retVal = true;
		        }
		        else
		        {
                    _retVal = false;
		        }
 
            }
            return _retVal;

        }

        //按书签方式显示布局视窗
        public  unsafe  bool ZoomToBookMark(String  markName) 
        {
            
            bool _retVal;
            sbyte* s_markName;
            int _tt0;
            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {

                // The name is copied into an unmanaged byte string because the native call takes
                // an sbyte pointer; that buffer must be released with Module1.Free.
                s_markName = Module1.ManagedString2UnmanagedStringA(markName);

		        _tt0 = Module1.ZoomToBookMark(m_native, s_markName);
		        if(_tt0 > 0)
		        {
                     _retVal= true;
		        }
		        else
		        {
                    _retVal = false;
		        }


                // Freed only after ZoomToBookMark has returned, since the native call reads the
                // buffer.
                if (s_markName!= null)
                {
                    Module1.Free((void*) s_markName);
                }

            }
            return _retVal;

        }
        //清除框视口设置
        public  unsafe  bool ClearFrameViewPorts() 
        {
            bool _retVal;
            int _tt0;
            if( m_native == null) 
            {
                _retVal = false ;
            }
            else 
            {
		        _tt0 = Module1.ClearFrameViewPorts(m_native);
		        if(_tt0 > 0)
		        {
                     _retVal= true;
		        }
		        else
		        {
                    _retVal = false;
		        }

            }
            return _retVal;

        }

        //取得框视口个数
        public  unsafe  int FrameViewPortCount
        {
            get
            {
                int _retVal;
                if( m_native == null) 
                {
                    _retVal = 0;
                }
                else 
                {
                    // Reports 0 when there is no native view port, so a loop bounded by this count
                    // runs zero times.
                    _retVal = Module1.GetFrameViewPortCount(m_native);
                }

                return _retVal;
            }
        }
        //取得指定索引的框视口
        public  unsafe  FrameViewPort GetFrameViewPort(int index) 
        {
            FrameViewPort _retVal;
            System.IntPtr _t0;

            if( m_native == null) 
            {
                _retVal = null;
            }
            else 
            {

                // No bounds check against FrameViewPortCount happens here; the pointer returned
                // for index is wrapped as is in a new FrameViewPort with this view port as parent.
                CGFrameViewPort* pFrame= Module1.GetFrameViewPort(m_native, index);
                _t0 = new System.IntPtr((void*)(pFrame));
                _retVal = new FrameViewPort(_t0, this);

            }

            return _retVal ;
        }

    }
}
