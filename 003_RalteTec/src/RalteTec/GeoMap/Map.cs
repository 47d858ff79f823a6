using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.SpatialRef;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// Map对象 
    /// </summary>
    public partial class Map : DocumentItem
    {
        #region 构造函数

        /// <summary>
        /// Map的构造函数1
        /// </summary>
        /// <param name="handle">CGMap结构体指针</param>
        /// <param name="parent">父类指针</param>
        /// <CodeRemark></CodeRemark>
        public unsafe Map(System.IntPtr handle, object parent)
            : base()
        {
            // flag becomes true at the end of both branches, so the finally block disposes the
            // base only when an exception escapes before that point. A null handle is not treated
            // as a failure: the object is still built, m_native stays null and every guarded
            // member returns its neutral value.
            bool flag = false;
            try
            {
                // Only this constructor stores a parent; the parameterless constructor leaves
                // m_parent null.
                m_parent = parent;
                // The three event backing fields start empty, so the first subscription to
                // PropertyChanged, InsertLayer or RemoveLayer goes through the branch that
                // attaches its native priority listener.
                m_PropertyChanged = null;
                m_InsertLayer = null;
                m_RemoveLayer = null;
                // The handle is used as is, with no copy or validation beyond the null test below;
                // the caller's native object becomes the map this wrapper reads and writes.
                m_native = (GDocumentItem*)handle.ToPointer();
                //==========================================输--入--检--查=========================================//
                if (m_native == null)
                {
                    flag = true;
                }
                else
                {
                    // Clearing m_isFree makes ReleaseUnmanaged skip MapDelete for a map this
                    // constructor was handed rather than created.
                    this.m_isFree = false;
                    // The managed handlers are bound to m_listener first; then firing is enabled
                    // and the listener is attached for enumMapEvents. ReleaseUnmanaged later
                    // removes exactly this enumMapEvents attachment.
                    RegisterMapCallback();
                    Module1.MapSetEnableFireEvent((CGEvents*)m_listener, true);
                    // The address 12 bytes past m_native is passed as the events object here and
                    // in every other SetPriorityListener and RemovePriorityListener call in the
                    // class. Keep all of them identical, or a removal will not match its
                    // registration.
                    Module1.SetPriorityListener((CGEvents*)((long)m_native + 12),
                     (GListener*)m_listener, global::EventType.enumMapEvents);
                    // Success also sets flag, so the finally block leaves a correctly built
                    // wrapper alone.
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    // Only reached when an exception left flag false; it disposes through the base
                    // class, and the exception still propagates to the caller.
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Map的构造函数2
        /// </summary>
        /// <CodeRemark></CodeRemark>
        public unsafe Map()
            : base()
        {
            // Same failure handling as the first constructor: only an exception thrown before a
            // branch completes triggers the base disposal in finally.
            bool flag = false;
            try
            {
                m_PropertyChanged = null;
                m_InsertLayer = null;
                m_RemoveLayer = null;
                // Here the native map is created by MapCreate instead of being supplied. m_isFree
                // keeps whatever value it already holds, and ReleaseUnmanaged deletes the map only
                // if that value is true.
                this.m_native = (GDocumentItem*)Module1.MapCreate();
                //==========================================输--入--检--查=========================================//
                if (m_native == null)
                {
                    flag = true;
                }
                else
                {
                    // Same binding order as the first constructor: register the handlers, enable
                    // firing, then attach the listener for enumMapEvents.
                    RegisterMapCallback();
                    Module1.MapSetEnableFireEvent((CGEvents*)m_listener, true);
                    Module1.SetPriorityListener((CGEvents*)((long)m_native + 12),
                     (GListener*)m_listener, global::EventType.enumMapEvents);
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region 属性

        #region 名称
        /// <summary>
        /// 获得或设置对象名称
        /// </summary>
        public unsafe string Name
        {
            // Returns an empty string, never null, in every failure case: unusable wrapper,
            // inactive listener or a null name pointer from MapGetName. A caller cannot tell an
            // unnamed map from an unreachable one.
            get
            {
                string tmpname = System.String.Empty;
                //===========================================功--能=========================================//
                // * 该函数获得对象名称
                //=========================================================================================//

                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetName 
                System.SByte* pname = null;
                //用于接受 MapGetName C++代码返回的char 指针现在需要转化为 managed代码
                //=========================================================================================//

                if (m_native == null || m_listener == null)
                {
                    tmpname = System.String.Empty;
                }
                else if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener))
                {
                    tmpname = System.String.Empty;
                }
                else
                {
                    map = (CGMap*)m_native;
                    if (map == null)
                    {
                        tmpname = System.String.Empty;
                    }
                    else
                    {
                        // The pointer returned by MapGetName is only read here; it is copied into
                        // managed memory on the next lines and not released by this getter.
                        pname = (System.SByte*)Module1.MapGetName(map);
                        if (pname == null)
                        {
                            tmpname = System.String.Empty;
                        }
                        else
                        {
                            // The String(sbyte*) constructor reads bytes up to the first zero byte
                            // and decodes them with an 8-bit encoding, so the managed name is a
                            // snapshot that does not follow later native changes.
                            tmpname = new System.String(pname);
                        }
                    }
                }

                return tmpname;
            }
            // A null or empty value is ignored without any error, so this setter can never clear
            // the name to an empty string. Description, by contrast, accepts an empty string.
            set
            {
                // * 该函数设置对象名称
                //===========================================变--量=========================================//
                System.SByte* tmpname = null;
                //用于转化为C++格式的函数参数 接受管理字符串 然后 然后通过传向C++代码
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetName 
                //=========================================================================================//
                if (m_native == null || m_listener == null || System.String.IsNullOrEmpty(value))
                {
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							// ManagedString2UnmanagedStringA produces a native 8-bit copy of
							// value. If the conversion yields null, the name is left unchanged.
							tmpname = Module1.ManagedString2UnmanagedStringA(value);
							if (tmpname == null)
							{
							}
							else
							{
								Module1.MapSetName(map, tmpname);
								// The unmanaged copy is freed right after MapSetName returns, so
								// tmpname must not be used after this line.
								Module1.MapFree(tmpname);
							}
						}
					}
                }
            }
        }
        #endregion

        #region 描述
        /// <summary>
        /// Works like Name, but the setter rejects only null. Assigning "" still reaches
        /// MapSetDesc, whereas Name = "" is silently dropped. The getter returns string.Empty on
        /// every failure path.
        /// </summary>
        public unsafe string Description
        {
            get
            {
                // Starts empty so that each early-exit branch below returns "" rather than null.
                string tmpdesc = string.Empty;
                //===========================================功--能=========================================//
                // * 该函数获得对象描述
                //=========================================================================================//

                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetDesc 
                System.SByte* pdesc = null;
                //=========================================================================================//

                if (m_native == null || m_listener == null)
                {
                    tmpdesc = string.Empty;
                }
                else if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener))
                {
                    tmpdesc = string.Empty;
                }
                else
                {
                    map = (CGMap*)m_native;
                    if (map == null)
                    {
                        tmpdesc = string.Empty;
                    }
                    else
                    {
                        // As with the name, the returned character pointer is only read, and it is
                        // copied into a new managed string when non-null.
                        pdesc = (System.SByte*)Module1.MapGetDesc(map);

                        if (pdesc == null)
                        {
                            tmpdesc = string.Empty;
                        }
                        else
                        {
                            tmpdesc = new System.String(pdesc);
                        }
                    }
                }

                return tmpdesc;
            }
            set
            {
                // * 该函数设置对象描述
                //===========================================变--量=========================================//
                System.SByte* tmpdesc = null;
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetDesc
                //=========================================================================================//
                if (m_native == null || m_listener == null || value == (string)null)
                {
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							// The converted copy lives only for the MapSetDesc call and is
							// released with MapFree right after. When value is "", a converted
							// empty string is passed.
							tmpdesc = Module1.ManagedString2UnmanagedStringA(value);
							if (tmpdesc == null)
							{
							}
							else
							{
								Module1.MapSetDesc(map, tmpdesc);
								Module1.MapFree(tmpdesc);
							}
						}
					}
                }
            }
        }
        #endregion

        #region 初始范围
        /// <summary>
        /// Passes the native D_RECT that sits behind newVal.Handle straight to MapSetEntireRange. A
        /// null Rect or an unusable map makes the call a no-op. The Range property later reads this
        /// range back through MapGetEntireRange.
        /// </summary>
        public unsafe void SetEntireRange(Rect newVal)
        {
            //===========================================功--能=========================================//
            // * 该函数设置初始范围
            //===========================================变--量=========================================//
            CGMap* map = null;
            D_RECT * newvalue = null;
            //=========================================================================================//
            if (m_native == null || m_listener == null || newVal == null)
            {
            }
            else
            {
                if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
					}
					else
					{
						//============================================类--成--员i--d==============================================//
						newvalue = (newVal == null) ? null : (D_RECT*)newVal.Handle.ToPointer();
						//====================================================================================================//

						Module1.MapSetEntireRange(map, newvalue);
					}
				}
            }
        }
        #endregion

        #region 显示范围
        /// <summary>
        /// Like SetEntireRange, but it targets MapSetViewRange; the Rect's own native struct is
        /// handed over by pointer, not copied on the managed side.
        /// </summary>
        public unsafe void SetViewRange(Rect newVal)
        {
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetViewRange
            D_RECT * newvalue = null;
            //=========================================================================================//
            if (m_native == null || m_listener == null || newVal == null)
            {
            }
            else
            {
                if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
					}
					else
					{
						//============================================类--成--员i--d==================================================//
						newvalue = (newVal == null) ? null : (D_RECT*)newVal.Handle.ToPointer();
						//====================================================================================================//
						Module1.MapSetViewRange(map, newvalue);
					}
				}
            }
        }
        #endregion

        #region 最小比例尺
        /// <summary>
        /// Returns 0 whenever the guard or the pointer check fails, so a result of 0 does not
        /// distinguish "no minimum scale" from "map not usable".
        /// </summary>
        public unsafe double MinScale
        {
            get
            {
                double value;
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetMinScale
                //=========================================================================================//
                map = null;
                if (m_native == null || m_listener == null)
                {
                    value = 0;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = 0;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = 0;
						}
						else
						{
							value = Module1.MapGetMinScale(map);
						}
					}
                }

                return value;
            }
            // Negative values are dropped silently and 0 is accepted. For example, -1 makes no
            // native call, while 0 calls MapSetMinScale(map, 0). No ordering against MaxScale is
            // enforced here.
            set
            {
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetMinScale
                //=========================================================================================//
                if (m_native == null || m_listener == null || value < 0) {
				}
				else
				{
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							//====================================================================================================//
							Module1.MapSetMinScale(map, value);
						}
					}
                }
            }
        }
        #endregion

        #region 最大比例尺
        /// <summary>
        /// Same pattern as MinScale, reading MapGetMaxScale and returning 0 when the map cannot be
        /// reached.
        /// </summary>
        public unsafe double MaxScale
        {
            get
            {
                double value;
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetMaxScale
                //=========================================================================================//
                map = null;
                if (m_native == null || m_listener == null)
                {
                    value = 0;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = 0;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = 0;
						}
						else
						{
							value = Module1.MapGetMaxScale(map);
						}
					}
                }

                return value;
            }
            // Rejects negative values silently and lets 0 or any positive value through to
            // MapSetMaxScale; it does not compare the value with MinScale.
            set
            {
                //===========================================功--能=========================================//
                // * 该函数设置最大比例尺
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetMaxScale
                //=========================================================================================//
                if (m_native == null || m_listener == null || value < 0) {
				}
				else
				{
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							Module1.MapSetMaxScale(map, value);
						}
					}
				}
            }
        }
        #endregion

        #region 是否按固定比例显示
        /// <summary>
        /// Reads the fixed-scale display flag and returns false when the map cannot be reached,
        /// which looks the same as the flag being off.
        /// </summary>
        public unsafe bool IsFixedScalesDisplay
        {
            get
            {
                bool value;
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapIsFixedScalesDisplay
                //=========================================================================================//
                if (m_native == null || m_listener == null)
                {
                    value = false;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = false;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = false;
						}
						else
						{
							value = Module1.MapIsFixedScalesDisplay(map);
						}
					}
                }
                return value;

            }
            // Any bool passes through to MapSetFixedScalesDisplay; the only reasons to skip the
            // call are the usual guard failures.
            set
            {
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetFixedScalesDisplay
                //=========================================================================================//
                if (m_native == null || m_listener == null) {
				}
				else
				{
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							Module1.MapSetFixedScalesDisplay(map, value);
						}
					}
				}
            }
        }
        #endregion

        #region 固定比例尺总数
        /// <summary>
        /// The getter returns 0 when the map cannot be reached. get_FixedScale and set_FixedScale
        /// use this count as their upper index bound, and each access repeats the native query.
        /// </summary>
        public unsafe int FixedScalesCount
        {
            get
            {
                int value;
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetFixedScalesCount
                //=========================================================================================//
                if (m_native == null || m_listener == null)
                {
                    value = 0;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = 0;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = 0;
						}
						else
						{
							value = Module1.MapGetFixedScalesCount(map);
						}
					}
                }

                return value;
            }
            // Negative counts are ignored silently. Setting the count is what opens up index slots
            // for set_FixedScale, since that method rejects any index at or beyond this value.
            set
            {
                //===========================================功--能=========================================//
                // * 该函数设置固定比例尺总数
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetFixedScalesCount
                //=========================================================================================//
                if (m_native == null || m_listener == null || value < 0) {
				}
				else
				{
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							//====================================================================================================//
							Module1.MapSetFixedScalesCount(map, value);
						}
					}
                }
            }
        }
        /// <summary>
        /// SpecialName with a get_ prefix gives this method the shape of an indexed property
        /// accessor; from C# it is called as an ordinary method. Worked example: if
        /// FixedScalesCount is 3, indices 0 to 2 reach MapGetFixedScale, while -1 or 3 return 0.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe double get_FixedScale(int index)
        {
            double value;
            //===========================================功--能=========================================//
            // * 该函数获得指定索引的固定比例尺
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetFixedScale
            //=========================================================================================//
            if (m_native == null || m_listener == null || index < 0 || index >= FixedScalesCount)
            {
                value = 0;
            }
            else
            {
                if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = 0;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = 0;
					}
					else
					{
						value = Module1.MapGetFixedScale(map, index);
					}
				}
            }

            return value;
        }
        /// <summary>
        /// Out-of-range indices and negative scales are dropped silently. Example: while
        /// FixedScalesCount is 0, every index fails the check, so the count must be raised first
        /// before set_FixedScale(0, 500) reaches MapSetFixedScale.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe void set_FixedScale(int index, double newVal)
        {
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetFixedScale
            //=========================================================================================//
            if (m_native == null || m_listener == null || index < 0 || index >= FixedScalesCount || newVal < 0)
            {
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
					}
					else
					{
						Module1.MapSetFixedScale(map, index, newVal);
					}
				}
            }
        }
        #endregion

        #region 是否在图面上显示
        /// <summary>
        /// Reads whether the map is shown on the layout, returning false on every failure path.
        /// </summary>
        public unsafe bool IsDisplayOnLayout
        {
            get
            {
                bool value;
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapIsDisplayOnLayout
                //=========================================================================================//
                if (m_native == null || m_listener == null)
                {
                    value = false;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = false;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = false;
						}
						else
						{
							value = Module1.MapIsDisplayOnLayout(map);
						}
					}
                }

                return value;
            }
            // Forwards value unchanged to MapSetDisplayOnLayout once the guard and the pointer
            // check pass; otherwise nothing happens.
            set
            {
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetDisplayOnLayout
                //=========================================================================================//
                if (m_native == null || m_listener == null) {
				}
				else
				{
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							//====================================================================================================//
							Module1.MapSetDisplayOnLayout(map, value);
						}
					}
				}
            }
        }
        #endregion

        #region 是否投影变换
        /// <summary>
        /// Only toggles whether projection transformation is applied. The transformation parameters
        /// themselves are read by GetProjTrans and written by SetProjTrans.
        /// </summary>
        public unsafe bool IsProjTrans
        {
            get
            {
                bool value;
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapIsProjTrans
                //=========================================================================================//
                if (m_native == null || m_listener == null)
                {
                    value = false;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = false;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = false;
						}
						else
						{
							value = Module1.MapIsProjTrans(map);
						}
					}
                }

                return value;
            }
            set
            {
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetProjTrans
                //=========================================================================================//
                if (m_native == null || m_listener == null) {
				}
				else
				{
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							//====================================================================================================//
							Module1.MapSetProjTrans(map, value);
						}
					}
				}
            }
        }
        #endregion

        #region 投影变换

        /// <summary>
        /// 获得投影变换参数
        /// </summary>
        public unsafe SRefData GetProjTrans()
        {
            //======================================================变--量========================================================//
            SRefData value;
            // The getter below returns a fresh SRefData whose native struct is filled by
            // MapReadProj, or null.
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 ReadProj
            SRefData projInfo = null;
            //============================================================================================================//
            projInfo = null;
            if (m_native == null || m_listener == null)
            {
                value = null;
            }
            else {
                if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = null;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = null;
					}
					else
					{
						// A new SRefData is created on every call, and its own native
						// MAP_SRSstruct is passed to MapReadProj to be filled in place.
						projInfo = new SRefData();
						MAP_SRSstruct* srsinfo = (MAP_SRSstruct*)projInfo.Handle.ToPointer();

						// A return of 0 or less is treated as failure, and the method returns null
						// instead of the created object; only a positive return hands projInfo to
						// the caller.
						if (Module1.MapReadProj(map, srsinfo) <= 0)
						{
							value = null;
						}
						else
						{

							value = projInfo;
						}
					}
                }
            }

            return value;
        }

        /// <summary>
        /// 设置投影变换参数
        /// </summary>
        public unsafe void SetProjTrans(SRefData newVal)
        {
            //======================================================变--量==================================================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 SetProjTrans方法中 MapSetProjTrans
            MAP_SRSstruct* srsinfo = null;
            //==============================================================================================================================//
            if (m_native == null || m_listener == null || newVal == null)
            {
            }
            else
            {
				// SetProjTrans passes the MAP_SRSstruct behind newVal.Handle directly to
				// MapSetProjTrans. A null argument or an unusable map makes the call a no-op, and
				// no result is reported.
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
					}
					else
					{
						//========================================================================================================================//
						srsinfo = (newVal == null) ? null : (MAP_SRSstruct*)newVal.Handle.ToPointer();
						//====================================================================================================================//

						Module1.MapSetProjTrans(map, srsinfo);
					}
				}
            }
        }
        #endregion

        #region 空间参考信息

        /// <summary>
        /// 获得空间参考信息
        /// </summary>
        public unsafe SRefData SRSInfo
        {
            // A read-only counterpart of GetProjTrans for the spatial reference: it allocates a
            // new SRefData, lets MapReadSRS fill its struct and returns null when that call
            // returns 0 or less.
            get
            {
				//======================================================变--量========================================================//
				SRefData value;
				CGMap* map = null;
				//  CGMap* map 需要转化为CGMap*map,用于接受C++代码 ReadSRS
				SRefData projinfo = null;
				//============================================================================================================//
				map = null;
				projinfo = null; 

				if (m_native == null || m_listener == null)
				{
					value = null;
				}
				else
				{
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = null;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = null;
						}
						else
						{
							// Each read builds a separate SRefData, so two reads never return the
							// same object.
							projinfo = new SRefData();
							MAP_SRSstruct* srsinfo = (MAP_SRSstruct*)projinfo.Handle.ToPointer();

							if (Module1.MapReadSRS(map, srsinfo) <= 0)
							{
								value = null;
							}
							else
							{

								value = projinfo;
							}
						}
					}
				}
                return value;
            }
        }
        #endregion

        #region 图层数量
        /// <summary>
        /// Queried from the native map on every access. The indexer and the Remove, Move and MoveTo
        /// methods all use it as their upper bound, so each of them makes one extra native call for
        /// the count.
        /// </summary>
        public unsafe int LayerCount
        {
            get
            {
                int value;
                //===========================================功--能=========================================//
                // * 该函数得图层的个数
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetLayerCount
                //=========================================================================================//
                map = null;
                if (m_native == null || m_listener == null)
                {
                    value = 0;
                }
                else
                {
                    if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = 0;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = 0;
						}
						else
						{
							value = Module1.MapGetLayerCount(map);
						}
					}
                }
                return value;
            }
        }
        #endregion

        #region 图层枚举对象

        /// <summary>
        /// 图层枚举对象
        /// 使用枚举对象时应注意，在枚举对象生命期内对于地图图层集合的修改会使得枚举对象失效
        /// </summary>
        public unsafe LayerEnum LayerEnum
        {
            get
            {
                //========================================================================变--量=====================================================================//
                LayerEnum value = null;
                CGMap* map = null;
                //==================================================================================================================================================//
                if (m_native == null || m_listener == null)
                {
                    value = null;
                }
                else
                {
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = null;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = null;
						}
						else
						{
							// The enumerator object is created first, and MapGetLayerEnum then
							// fills the native structure behind its Handle. A result of 0 or less
							// discards it and returns null.
							value = new LayerEnum();
							//*************************************************参--变--量--实--现*************************************************//
							CGLayerEnum* layerenum = (value == null) ? null : (CGLayerEnum*)value.Handle.ToPointer();
							//**************************************************************************************************************//
							if (Module1.MapGetLayerEnum(map, layerenum) <= 0)
							{
								value = null;
							}
						}
					}
                }

                return value;
            }
        }
        #endregion

        #region 自定义范围

        /// <summary>
        /// Reads whether the map uses a custom initial range. The range values themselves are
        /// written by SetEntireRange and read by Range.
        /// </summary>
        public unsafe bool IsCustomEntireRange
        {
            get
            {
                bool value;
                //===========================================功--能=========================================//
                // * 该函数获得是否使用自定义初始范围
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapIsCustomEntireRange
                //=========================================================================================//
                if (m_native == null || m_listener == null)
                {
                    value = false;
                }
                else
                {
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = false;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = false;
						}
						else
						{
							value = Module1.MapIsCustomEntireRange(map);
						}
					}
                }

                return value;
            }
            // Forwards value to MapSetIsCustomEntireRange only when the guard and the pointer
            // check pass; otherwise the call is skipped without notice.
            set
            {
                //============================================变--量====================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapSetIsCustomEntireRange
                //================================================================================//
                if (m_native == null || m_listener == null)
                {
                }
                else
                {
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
						}
						else
						{
							Module1.MapSetIsCustomEntireRange(map, value);
						}
					}
                }
            }
        }
        #endregion

        #region 屏幕比例尺

        /// <summary>
        /// Read-only; returns the native symbol scale, or 0 whenever the map cannot be reached.
        /// </summary>
        public unsafe double SymbolScale
        {
            get
            {
                double value;
                //===========================================功--能=========================================//
                // * 该函数得屏幕比例尺
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 GetSymbolScale
                //=========================================================================================//
                value = 0;
                if (m_native == null || m_listener == null)
                {
                    value = 0;
                }
                else
                {
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = 0;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = 0;
						}
						else
						{
							value = Module1.MapGetSymbolScale(map);
						}
					}
                }

                return value;
            }
        }
        #endregion

        #region 图层
        /// <summary>
        /// IndexerName makes this indexer appear as a property named Layer to other .NET languages;
        /// C# code still writes map[index].
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Layer")]
        public unsafe MapLayer this[int index]
        {
            get
            {
                MapLayer value;
                //===========================================功--能=========================================//
                // * 该函数获得指定索引的图层
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetLayer
                GLayer* layer = null;
                //  GLayer* layer 需要转化为MapLayer* layer 返回值 通过 Module1.MapGetLayer(map, index)获得
                IntPtr intprt;
                //接受 layer返回值指针 通过static MapLayer GetLayerInstance(IntPtr handle)
                //方法获得managed值

                //=========================================================================================//
                map = null;
                layer = null;

                value = null;
                // Bounds come from a fresh LayerCount query. With 4 layers, indices 0 to 3 are
                // looked up, while 4 or -1 return null without calling MapGetLayer.
                if (m_native == null || m_listener == null || index < 0 ||
                    index >= this.LayerCount)
                {
                    value = null;
                }
                else
                {
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = null;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = null;
						}
						else
						{
							layer = Module1.MapGetLayer(map, index);
							if (layer == null)
							{
								value = null;
							}
							else
							{
								intprt = (IntPtr)layer;

								// MapLayer.GetLayerInstance builds the managed layer from the
								// native GLayer pointer returned for this index.
								value = MapLayer.GetLayerInstance(intprt);
							}
						}
					}

                }

                return value;
            }
        }
        #endregion

        #region 专题制图对象
        /// <summary>
        /// Each read wraps whatever pointer MapGetGraphicsData returns in a new GraphicsData, so
        /// two reads give two distinct managed objects. A null native pointer gives null.
        /// </summary>
        public unsafe GraphicsData GraphicsData
        {
            get
            {
                GraphicsData value;
                //===========================================功--能=========================================//
                // * 该函数获得专题制图对象
                //===========================================变--量=========================================//
                CGMap* map = null;
                //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetGraphicsData
                CGGraphicsData *gd = null;
                //  CGGraphicsData* gd 需要转化为GraphicsData* GraphicsData 返回值 
                IntPtr intprt;
                //接受 gd返回值指针 通过public GraphicsData(IntPtr handle)方法获得managed值

                //=========================================================================================//
                map = null;
                gd = null;
                intprt = new IntPtr();
                if (m_native == null || m_listener == null)
                {
                    value = null;
                }
                else
                {
					if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
						value = null;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = null;
						}
						else
						{
							gd = Module1.MapGetGraphicsData(map);
							if (gd == null)
							{
								value = null;
							}
							else
							{
								intprt = new IntPtr(gd);
								value = new GraphicsData(intprt);
							}
						}
					}
                }

                return value;
            }
        }
        #endregion
        #endregion

        #region 方法
        /// <summary>
        /// 移除地图图层
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            // Removes one layer by position. An index outside 0 to LayerCount-1 returns false
            // without a native call.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数移除指定图层
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapRemoveLayerByIndex 
            int iReturn = 0;
            //=========================================================================================//
            map = null;
            if (m_native == null || m_listener == null || index < 0 ||
                index >= this.LayerCount)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						iReturn = Module1.MapRemoveLayerByIndex(map, index);

						// Success means a positive return from MapRemoveLayerByIndex; 0 or any
						// negative code becomes false.
						value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 移除指定范围的地图图层
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Remove(int fromIndex, int count)
        {
            // Removes count consecutive layers starting at fromIndex. Worked example with 5
            // layers: Remove(3, 2) removes indices 3 and 4, Remove(3, 3) fails because 3 + 3 > 5,
            // and any count of 0 or less fails at once.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数移除指定范围的图层
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapRemoveLayerByIndexEx 
            int iReturn = 0;
            //=========================================================================================//
            map = null;
            if (m_native == null || m_listener == null || fromIndex < 0 || count <= 0)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					// The upper-bound check runs only after the listener test, unlike the
					// single-index Remove, which checks LayerCount in its first condition.
					if (fromIndex + count > this.LayerCount)
					{
						value = false;
					}
					else
					{
						map = (CGMap*) m_native;
						if (map == null)
						{
							value = false;
						}
						else
						{
							iReturn = Module1.MapRemoveLayerByIndexEx(map, fromIndex, count);
							value = (iReturn > 0) ? true : false;
						}
					}
				}
            }

            return value;
        }
        /// <summary>
        /// 移除所有图层
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool RemoveAll()
        {
            // Has no bounds to check. The result is true only when MapRemoveAll returns a positive
            // value.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数移除所有图层
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapRemoveAll 
            int iReturn = 0;
            //=========================================================================================//
            map = null;
            if (m_native == null || m_listener == null)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						iReturn = Module1.MapRemoveAll(map);
						value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 获取指定名称图层的索引
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public unsafe int IndexOf(string name)
        {
            // Returns -1 for a null or empty name, an unusable map or a failed string conversion.
            // Otherwise it returns MapGetLayerIndexByName's result unchanged, including whatever
            // that call returns when no layer matches.
            int value;
            //===========================================功--能=========================================//
            // * 该函数获取指定名称图层的索引
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapGetLayerIndexByName 
            System.SByte* tmpname = null;
            int index = 0;
            //=========================================================================================//
            map = null;
            tmpname = null;
            index = 0;
            if (m_native == null || m_listener == null || System.String.IsNullOrEmpty(name))
            {
                value = -1;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = -1;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = -1;
					}
					else
					{
						tmpname = Module1.ManagedString2UnmanagedStringA(name);
						if (tmpname == null)
						{
							value = -1;
						}
						else
						{
							// The converted name is freed right after the lookup and before the
							// index is returned, so no native buffer outlives this call.
							index = Module1.MapGetLayerIndexByName(map, tmpname);
							Module1.MapFree(tmpname);
							value = index;
						}
					}
                }
            }

            return value;
        }
        /// <summary>
        /// 移动图层至底部
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool MoveToBottom(int index)
        {
            // Moves the layer at index to the bottom. The same range check as Remove applies, and
            // a positive native return maps to true.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数移动图层至底部
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapMoveToBottom 
            int iReturn = 0;
            //=========================================================================================//
            if (m_native == null || m_listener == null || index < 0 ||
                index >= this.LayerCount)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						iReturn = Module1.MapMoveToBottom(map, index);
						value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 移动图层至顶部
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool MoveToTop(int index)
        {
            // Moves the layer at index to the top; out-of-range indices or an unusable map return
            // false without a native call.
            bool value;
            //===========================================功--能=========================================//
            // * 该函移动图层至顶部
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapMoveToTop 
            int iReturn = 0;
            //=========================================================================================//
            if (m_native == null || m_listener == null || index < 0 ||
                index >= this.LayerCount)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						iReturn = Module1.MapMoveToTop(map, index);
						value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 下移指定图层
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool MoveToDown(int index)
        {
            // Moves the layer at index one step down. The native call decides what happens at the
            // edge of the list; here only the 0 to LayerCount-1 range is enforced.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数下移指定图层
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapMoveToDown 
            int iReturn = 0;
            //=========================================================================================//
            if (m_native == null || m_listener == null || index < 0 ||
                index >= this.LayerCount)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
										iReturn = Module1.MapMoveToDown(map, index);
										value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 上移指定图层
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool MoveToUp(int index)
        {
            // Moves the layer at index one step up. Success is any positive return from
            // MapMoveToUp.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数上移指定图层
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapMoveToUp 
            int iReturn = 0;
            //=========================================================================================//
            if (m_native == null || m_listener == null || index < 0 ||
                index >= this.LayerCount)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						iReturn = Module1.MapMoveToUp(map, index);
						value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 移动地图图层
        /// </summary>
        /// <param name="fromIndex"> 移动图层从 待移动图层位置，注意小于图层数目</param>
        /// <param name="toIndex">移动图层到 -1代表移动到最底层,若该值小于等于图层数目</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Move(int fromIndex, int toIndex)
        {
            // fromIndex must lie in 0 to LayerCount-1. toIndex may additionally be -1, which the
            // parameter docs describe as moving to the bottom. Example with 4 layers: Move(0, -1)
            // and Move(3, 0) reach the native call, while Move(0, 4) or Move(0, -2) return false.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数移动地图图层
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 MapMoveLayerFromIndexToIndex 
            int iReturn = 0;
            //=========================================================================================//
            if (m_native == null || m_listener == null)
            {
                value = false;
            }
            else if (fromIndex < 0 || fromIndex >= this.LayerCount ||
                toIndex < -1 || toIndex >= this.LayerCount)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else if (fromIndex == toIndex)
				{
					// Equal indices count as success without any native call, so Move(2, 2)
					// returns true as long as the listener test passed.
					value = true;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						iReturn = Module1.MapMoveLayerFromIndexToIndex(map, fromIndex, toIndex);
						value = (iReturn > 0) ? true : false;
					}
				}
            }

            return value;
        }
        #endregion

        #region  绘制函数
        /// <summary>
        /// 绘制专题图
        /// </summary>
        /// <param name="display">显示参数</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool DrawTheme(Display display)
        {
            // Draws the thematic map onto the native CGDisplay behind display.Handle. A null
            // display or an unusable map returns false, and otherwise a positive MapDrawTheme
            // result means true.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数绘制专题图
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 
            CGDisplay* displaystruct=null;
            //  Display display 需要转化为CGDisplay* displaystruct,用于接受C++代码 
            int iRetoun = 0;
            //=========================================================================================//
            map = null;
            if (m_native == null || m_listener == null || display == null)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{

						//======================================参--数--类--型--转--化==============================================//
						displaystruct = (display == null) ? null : (CGDisplay*)display.Handle.ToPointer();
						//====================================================================================================//
						iRetoun = Module1.MapDrawTheme(map, displaystruct);
						// iRetoun holds MapDrawTheme's raw code; only values above 0 count as
						// success.
						value = (iRetoun > 0) ? true : false;
					}
				}
            }

            return value;
        }

        /// <summary>
        /// 标注数据
        /// </summary>
        /// <param name="display">显示参数</param>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool DrawLabel(Display display)
        {
            // Same flow as DrawTheme, but it calls MapDrawLabel. A null display or an unusable map
            // returns false.
            bool value;
            //===========================================功--能=========================================//
            // * 该函数绘制标注
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 
            CGDisplay* displaystruct = null;
            //  Display display 需要转化为CGDisplay* displaystruct,用于接受C++代码 
            int iRetoun = 0;
            //=========================================================================================//
            map = null;
            if (m_native == null || m_listener == null || display == null)
            {
                value = false;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = false;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = false;
					}
					else
					{
						//======================================参--数--类--型--转--化==============================================//
						displaystruct = (display == null) ? null : (CGDisplay*)display.Handle.ToPointer();
						//====================================================================================================//
						iRetoun = Module1.MapDrawLabel(map, displaystruct);
						value = (iRetoun > 0) ? true : false;
					}
				}
            }
            return value;
        }
        #endregion 绘制函数

        #region 地图输出范围
        /// <summary>
        /// Returns a new GeoPolygon built from the native output range, or null when the map cannot
        /// be reached or MapGetOutputDataRange returns null.
        /// </summary>
        public unsafe GeoPolygon GetOutputDataRange()
        {
            GeoPolygon value = null;
            //===========================================功--能=========================================//
            // * 该函数获得地图输出范围
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 
            CPolygon* tmpCPolygon = null;
            //=========================================================================================//
            value = null;
            map = null;
            if (m_native == null || m_listener == null)
            {
                value = null;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = null;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = null;
					}
					else
					{
						//==================================方--法--实--现======================================//
						tmpCPolygon = Module1.MapGetOutputDataRange(map);
						//======================================参--数--类--型--转--化==============================================//

						if (tmpCPolygon != null)
						{
							// The managed polygon is created empty, and CAnyPolygonInitFromPolygon
							// then fills its own native CAnyPolygon from the returned CPolygon.
							GeoPolygon tmppolygon = new GeoPolygon();

							CAnyPolygon* pGeoAnyPolygon = (CAnyPolygon*)tmppolygon.Handle.ToPointer();
							Module1.CAnyPolygonInitFromPolygon(pGeoAnyPolygon, tmpCPolygon);
							value = tmppolygon;

						}
						else
						{
							value = null;
						}
					}
				}
            }

            return value;
        }

        #endregion
        #region 标识点

        /// <summary>
        /// 获得书签集合
        /// </summary>
        /// <returns></returns>
        public unsafe BookMarks GetBookMarks()
        {
            // Wraps the native bookmark collection in a new BookMarks on every call; null comes
            // back when the map cannot be reached or MapGetBookMarks returns null.
            BookMarks value;
            //===========================================功--能=========================================//
            // * 该函数获得书签集合
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 
            CGBookMarks* tmpCGBookMarks = null;
            //=========================================================================================//
            tmpCGBookMarks = null;
            value = null;
            map = null;

            if (m_native == null || m_listener == null)
            {
                value = null;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = null;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = null;
					}
					else
					{
						tmpCGBookMarks = Module1.MapGetBookMarks(map);
						if (tmpCGBookMarks == null)
						{
							value = null;
						}
						else
						{
							IntPtr intptr = new IntPtr(tmpCGBookMarks);

							BookMarks tmpbookmarks = new BookMarks(intptr);
							value = tmpbookmarks;

						}
					}
				}
            }

            return value;
        }

        #endregion

        #region  选择集
        /// <summary>
        /// 获得地图的选择集
        /// </summary>
        /// <returns></returns>
        public unsafe SelectSet GetSelectSet()
        {
            // Returns the map's current selection set in a new SelectSet wrapper each call. Select
            // builds a new selection instead of reading this one.
            SelectSet value;
            //===========================================功--能=========================================//
            // * 该函数地图的选择集
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map,用于接受C++代码 
            CGSelectSet * tmpCGSelectSet = null;
            //=========================================================================================//
            tmpCGSelectSet = null;
            value = null;
            map = null;

            if (m_native == null || m_listener == null)
            {
                value = null;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = null;
				}
				else
				{
					map = (CGMap*) m_native;
					if (map == null)
					{
						value = null;
					}
					else
					{
						tmpCGSelectSet = Module1.MapGetSelectSet(map);
						if (tmpCGSelectSet == null)
						{
							value = null;
						}
						else
						{
							IntPtr intptr = new IntPtr(tmpCGSelectSet);

							SelectSet tmpbookmarks = new SelectSet(intptr);
							value = tmpbookmarks;

						}
					}
				}
            }



            return value;
        }
        #endregion

        #region 地图操作

        #region 设定旋转中心
        /// <summary>
        /// Returns MapSetRotateCenter's raw int result. 0 is also returned when the map cannot be
        /// reached, so a caller cannot tell that case from a native result of 0.
        /// </summary>
        public unsafe int SetRotateCenter(double x, double y)
        {
            int value;
            //===========================================功--能=========================================//
            // * 该函数设定旋转中心
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map C++代码需要CGMap* 
            int iReturn = 0;
            //=========================================================================================//
            iReturn = 0;
            map = null;
            if (m_native == null || m_listener == null)
            {
                value = 0;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = 0;
				}
				else
				{
					map = (CGMap*) m_native;
					//CGMap* map 需要转化为CGMap*map C++代码需要CGMap* 
					if (map == null)
					{
						value = 0;
					}
					else
					{
						iReturn = Module1.MapSetRotateCenter(map, x, y);
						value = iReturn;
					}
				}

            }

            return value;
        }
        #endregion

        #region 设定旋转角度
        /// <summary>
        /// 设定旋转角度
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public unsafe int SetRotateAngle(double angle)
        {
            // Like SetRotateCenter, it forwards angle unchanged and returns the native int, or 0
            // when the guard or the pointer check fails.
            int value;
            //===========================================功--能=========================================//
            // * 该函数设定旋转角度
            //===========================================变--量=========================================//
            CGMap* map = null;
            //  CGMap* map 需要转化为CGMap*map C++代码需要CGMap* 
            int iReturn = 0;
            //=========================================================================================//
            iReturn = 0;
            map = null;
            if (m_native == null || m_listener == null)
            {
                value = 0;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = 0;
				}
				else
				{
					map = (CGMap*) m_native;
					//CGMap* map 需要转化为CGMap*map C++代码需要CGMap* 
					if (map == null)
					{
						value = 0;
					}
					else
					{
						iReturn = Module1.MapSetRotateAngle(map, angle);
						value = iReturn;
					}
				}

            }

            return value;
        }
        #endregion

        #region 得到旋转角度

        /// <summary>
        /// 得到旋转角度
        /// </summary>
        /// <returns></returns>
        public unsafe double GetRotateAngle()
        {
            // Returns the native rotation angle, or 0 when the map cannot be reached, which reads
            // the same as an unrotated map.
            double value;
            //===========================================功--能=========================================//
            // * 该函数得到旋转角度
            //===========================================变--量=========================================//
            CGMap* map = null;
            //=========================================================================================//
            if (m_native == null || m_listener == null)
            {
                value = 0;
            }
            else
            {
				if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener)) {
					value = 0;
				}
				else
				{
					map = (CGMap*) m_native;
					//CGMap* map 需要转化为CGMap*map C++代码需要CGMap* 
					if (map == null)
					{
						value = 0;
					}
					else
					{
						value = Module1.MapGetRotateAngle(map);
					}
				}
            }

            return value;
        }
        #endregion
        #endregion

        #region 注册地图回调函数

        //地图属性事件管理 

        private PropertyChangeHandle m_PropertyChanged;
        /// <summary>
        /// These backing fields hold the managed handlers for each event. A null field means no
        /// handler is attached, and that is the state the add and remove accessors test before
        /// touching the native priority listeners.
        /// </summary>
        private InsertLayerHandle m_InsertLayer;
        private RemoveLayerHandle m_RemoveLayer;
        /// <summary>
        /// Unlike the other three, this backing field is public and is not reset by the
        /// constructors.
        /// </summary>
        public MoveLayerHandle m_MoveLayer;

        #region 属性改变事件
        /// <summary>
        /// Map属性改变事件
        /// </summary>
        /// <CodeRemark>
        /// </CodeRemark>
        public unsafe event PropertyChangeHandle PropertyChanged
        {
			//属性改变事件加入管理代理，当代理表为空时向C++层注册属性更改响应函数
            add
            {
				// Only the first handler triggers the native registration for
				// enumMapPropertyChanged; later additions find a non-null field and only combine
				// delegates.
				if (m_PropertyChanged == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
				{
					Module1.SetPriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapPropertyChanged);
				}
                // Delegate.Combine keeps duplicates, so adding the same handler twice makes it run
                // twice per event.
                m_PropertyChanged = (PropertyChangeHandle)System.Delegate.Combine(m_PropertyChanged, value);
            }
			//属性改变事件移除管理代理，当事件移除后，若代理为空，则移除C++层属性响应事件
            remove
            {
                // Delegate.Remove takes away one occurrence. The native listener is detached only
                // when the field becomes null, for example after both copies of a handler added
                // twice have been removed.
                m_PropertyChanged = (PropertyChangeHandle)System.Delegate.Remove(m_PropertyChanged, value);

                if (m_PropertyChanged == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
                {
					Module1.RemovePriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapPropertyChanged);
                }

            }
        }

		/// <summary>
		/// 触发属性改变事件
		/// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private void raise_PropertyChanged(object sender, MapEventArgs e)
        {

            // Called from OnPropertyChanged. With no handlers the event is dropped without error.
            if (m_PropertyChanged != null)
            {
                this.m_PropertyChanged(sender, e);
            }
        }

        /// <summary>
        /// Signature shared by property-change subscribers; e wraps the native event data pointer.
        /// </summary>
        public delegate void PropertyChangeHandle(object sender, MapEventArgs e);
        #endregion

        #region 图层插入事件
        /// <summary>
        /// Map图层插入事件
        /// </summary>
        public unsafe event InsertLayerHandle InsertLayer
        {
            add
            {
				// The first InsertLayer handler attaches the listener for enumMapInsertLayer,
				// provided m_listener exists and passes MapIsPriorityListeners.
				if (m_InsertLayer == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
				{
					Module1.SetPriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapInsertLayer);
				}
                m_InsertLayer = (InsertLayerHandle)System.Delegate.Combine(m_InsertLayer, value);
            }

            remove
            {
				// After the last handler is removed the field is null again, so the native
				// registration for enumMapInsertLayer is removed, and a later add registers it
				// once more.
				m_InsertLayer = (InsertLayerHandle)System.Delegate.Remove(m_InsertLayer, value);
                if (m_InsertLayer == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
                {
					Module1.RemovePriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapInsertLayer);
                }

            }
        }

        public delegate void InsertLayerHandle(object sender, GroupLayerEventArgs e);

        [System.Runtime.CompilerServices.SpecialName]
        private void raise_InsertLayer(object sender, GroupLayerEventArgs e)
        {

            // Invoked from OnInsertLayer with this map as sender.
            if (m_InsertLayer != null)
            {
                this.m_InsertLayer(sender, e);
            }
        }
        #endregion

        #region 图层删除事件
        /// <summary>
        /// Map图层删除事件
        /// </summary>
        public unsafe event RemoveLayerHandle RemoveLayer
        {
            add
            {
				// Same first-subscriber rule as the other events, here for enumMapRemoveLayer.
				if (m_RemoveLayer == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
				{
					Module1.SetPriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapRemoveLayer);
				}

                m_RemoveLayer = (RemoveLayerHandle)System.Delegate.Combine(m_RemoveLayer, value);
            }

            remove
            {

                // Removing a handler that was never added leaves the field unchanged. If the field
                // was already null, RemovePriorityListener is called again.
                m_RemoveLayer = (RemoveLayerHandle)System.Delegate.Remove(m_RemoveLayer, value);
                if (m_RemoveLayer == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
                {
					Module1.RemovePriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapRemoveLayer);
                }

            }
        }

        public delegate void RemoveLayerHandle(object sender, GroupLayerEventArgs e);

        [System.Runtime.CompilerServices.SpecialName]
        private void raise_RemoveLayer(object sender, GroupLayerEventArgs e)
        {

            // Invoked from OnRemoveLayer; nothing happens when no handler is attached.
            if (m_RemoveLayer != null)
            {
                this.m_RemoveLayer(sender, e);
            }
        }
        #endregion

        #region 图层移动事件
        /// <summary>
        /// Map图层移动事件
        /// </summary>
        public unsafe event MoveLayerHandle MoveLayer
        {
            add
            {
				// Attaches the listener for enumMapMoveLayer on the first handler only.
				if (m_MoveLayer == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
				{
					Module1.SetPriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapMoveLayer);
				}
                m_MoveLayer = (MoveLayerHandle)System.Delegate.Combine(m_MoveLayer, value);
            }

            remove
            {
                // Detaches the enumMapMoveLayer registration once the last handler is gone.
                m_MoveLayer = (MoveLayerHandle)System.Delegate.Remove(m_MoveLayer, value);
				if (m_MoveLayer == null && m_listener != null &&
					Module1.MapIsPriorityListeners((CGEvents*)m_listener))
				{
					Module1.RemovePriorityListener((CGEvents*)((long)m_native + 12),
						(GListener*)m_listener, global::EventType.enumMapMoveLayer);
				}
            }
        }

        public delegate void MoveLayerHandle(object sender, GroupLayerEventArgs e);

        [System.Runtime.CompilerServices.SpecialName]
        private void raise_MoveLayer(object sender, GroupLayerEventArgs e)
        {

            // Invoked from OnMoveLayer with this map as sender.
            if (m_MoveLayer != null)
            {
                this.m_MoveLayer(sender, e);
            }
        }
        #endregion

        #region 注册数据集合回调函数
        /// <summary>
        /// Each GCHandle keeps one callback delegate reachable while native code holds its function
        /// pointer; ReleaseUnmanaged frees all four.
        /// </summary>
        private System.Runtime.InteropServices.GCHandle m_hDelegateHandlePropertyChanged;
        private System.Runtime.InteropServices.GCHandle m_hDelegateHandleInsertLayer;
        private System.Runtime.InteropServices.GCHandle m_hDelegateHandleRemoveLayer;
        private System.Runtime.InteropServices.GCHandle m_hDelegateHandleMoveLayer;
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe bool RegisterMapCallback()
        {
            // Runs four times the same steps: create an EventHandle for an On… method, store a
            // GCHandle to it, take its function pointer and register that pointer with m_listener
            // for one event type. A function pointer from GetFunctionPointerForDelegate works only
            // while its delegate is alive, which is why each GCHandle is stored.
            DocumentItem.EventHandle h_PC = null;
            DocumentItem.EventHandle h_InsL = null;
            DocumentItem.EventHandle h_RemoveL = null;
            DocumentItem.EventHandle h_MoveL = null;

            IntPtr funcPointer = IntPtr.Zero;

            h_PC = new DocumentItem.EventHandle(OnPropertyChanged);
            if (h_PC != null)
            {
                // The handle is stored in a field so the delegate stays reachable after this
                // method returns and can be freed later.
                System.Runtime.InteropServices.GCHandle hlocal = System.Runtime.InteropServices.GCHandle.Alloc(h_PC);
                this.m_hDelegateHandlePropertyChanged = hlocal;
                funcPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(h_PC);
				// With a null m_listener the delegate is still kept alive but never registered, so
				// that event type has no managed callback.
				if (m_listener != null) {
					Module1.RegisterMapEventCallBack(m_listener, funcPointer.ToPointer(), global::EventType.enumMapPropertyChanged);
				}
            }

            h_InsL = new DocumentItem.EventHandle(OnInsertLayer);
            if (h_InsL != null)
            {
                System.Runtime.InteropServices.GCHandle hlocal = System.Runtime.InteropServices.GCHandle.Alloc(h_InsL);
                this.m_hDelegateHandleInsertLayer = hlocal;
                funcPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(h_InsL);
				if (m_listener != null) {
					Module1.RegisterMapEventCallBack(m_listener, funcPointer.ToPointer(), global::EventType.enumMapInsertLayer);
				}
            }

            h_RemoveL = new DocumentItem.EventHandle(OnRemoveLayer);
            if (h_RemoveL != null)
            {
                System.Runtime.InteropServices.GCHandle hlocal = System.Runtime.InteropServices.GCHandle.Alloc(h_RemoveL);
                this.m_hDelegateHandleRemoveLayer = hlocal;
                funcPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(h_RemoveL);
				if (m_listener != null) {
					Module1.RegisterMapEventCallBack(m_listener, funcPointer.ToPointer(), global::EventType.enumMapRemoveLayer);
				}
            }

            h_MoveL = new DocumentItem.EventHandle(OnMoveLayer);
            if (h_MoveL != null)
            {
                System.Runtime.InteropServices.GCHandle hlocal = System.Runtime.InteropServices.GCHandle.Alloc(h_MoveL);
                this.m_hDelegateHandleMoveLayer = hlocal;
                funcPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(h_MoveL);
				if (m_listener != null) {
					Module1.RegisterMapEventCallBack(m_listener, funcPointer.ToPointer(), global::EventType.enumMapMoveLayer);
				}
            }

            // Always reports true; no registration outcome is checked.
            bool value = true;
            return value;
        }


        /// <summary>
        /// Native code calls this through the registered function pointer. A null lParam is
        /// ignored; otherwise the pointer is wrapped in a MapEventArgs and PropertyChanged is
        /// raised with this map as sender.
        /// </summary>
        private unsafe void OnPropertyChanged(void * lParam)
        {
            if (lParam == null)
            {
            }
            else
            {
                IntPtr pHandle = new IntPtr((void*)lParam);
                raise_PropertyChanged(this, new MapEventArgs((IntPtr)pHandle));
            }
        }


        /// <summary>
        /// Wraps a non-null native pointer in a GroupLayerEventArgs and raises InsertLayer; a null
        /// pointer raises nothing.
        /// </summary>
        private unsafe void OnInsertLayer(void * lParam)
        {
            if (lParam == null)
            {
            }
            else
            {
                IntPtr pHandle = new IntPtr((void*)lParam);
                raise_InsertLayer(this, new GroupLayerEventArgs((IntPtr)pHandle));
            }
        }


        /// <summary>
        /// Same wrapping as OnInsertLayer, but it raises RemoveLayer.
        /// </summary>
        private unsafe void OnRemoveLayer(void * lParam)
        {
            if (lParam == null)
            {
            }
            else
            {
                IntPtr pHandle = new IntPtr((void*)lParam);
                raise_RemoveLayer(this, new GroupLayerEventArgs((IntPtr)pHandle));
            }
        }


        /// <summary>
        /// Same wrapping as OnInsertLayer, but it raises MoveLayer.
        /// </summary>
        private unsafe void OnMoveLayer(void * lParam)
        {
            if (lParam == null)
            {
            }
            else
            {
                IntPtr pHandle = new IntPtr((void*)lParam);
                raise_MoveLayer(this, new GroupLayerEventArgs((IntPtr)pHandle));
            }
        }
        #endregion

        #endregion

        #region 地图范围
        /// <summary>
        /// 获得地图的初始范围
        /// </summary>
        /// <remarks>
        /// Each read returns a new Rect filled from the native map; null when the map is unusable.
        /// </remarks>
        public unsafe Rect Range
        {
            // Unlike most members, it skips the separate CGMap* null check and ignores
            // MapGetEntireRange's return value, so a reachable map always yields a Rect even if
            // the native read fills nothing.
            get
            {
                if (m_native == null || m_listener == null)
                {
                    return null;
                }
                if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener))
                {
                    return null;
                }
                CGMap* map = (CGMap*)m_native;
                Rect rc = new Rect();
                Module1.MapGetEntireRange(map, (D_RECT*)rc.Handle.ToPointer());
                return rc;
            }
        }
        #endregion

        #region 添加图层
        /// <summary>
        /// 在地图的末尾添加图层
        /// </summary>
        /// <param name="layer">要添加的图层</param>
        /// <returns>添加的图层的索引，失败时为-1</returns>
        public unsafe int Append(MapLayer layer)
        {
            // Returns -1 when the map cannot be reached, layer is null or the layer's native
            // pointer is null. Otherwise the index comes straight from MapAppendLayer.
            if (m_native == null || m_listener == null || layer == null)
            {
                return -1;
            }
            if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener))
            {
                return -1;
            }
            // The layer's native GLayer is passed by pointer, so the managed layer and the map
            // refer to the same native layer.
            GLayer* pLayer = (GLayer*)layer.Handle.ToPointer();
            if (pLayer == null)
            {
                return -1;
            }
            return Module1.MapAppendLayer((CGMap*)m_native, pLayer);
        }
        #endregion

        #region 选择
        /// <summary>
        /// 在地图的图层上进行选择
        /// </summary>
        /// <param name="def">查询条件</param>
        /// <param name="bLogCoord">查询条件中的几何是否为逻辑坐标</param>
        /// <param name="trans">坐标转换对象，可为null</param>
        /// <param name="opt">选择选项</param>
        /// <returns>选择集，失败时为null</returns>
        public unsafe SelectSet Select(QueryDef def, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bLogCoord, Transformation trans, SelectOption opt)
        {
            // def and opt are required; trans may be null and is then passed as a null pointer.
            if (m_native == null || m_listener == null || def == null || opt == null)
            {
                return null;
            }
            if (!Module1.MapIsPriorityListeners((CGEvents*)m_listener))
            {
                return null;
            }
            void* pTrans = trans == null ? null : trans.Handle.ToPointer();
            // bLogCoord is turned into 1 or 0. The four option enums are cast to int and passed in
            // the order LayerCtrl, DataType, SelMode, UnMode, which has to match the native
            // parameter order.
            CGSelectSet* pSet = Module1.MapSelect((CGMap*)m_native, def.Handle.ToPointer(), bLogCoord ? 1 : 0, pTrans,
                (int)opt.LayerCtrl, (int)opt.DataType, (int)opt.SelMode, (int)opt.UnMode);
            if (pSet == null)
            {
                return null;
            }
            // A non-null native result is wrapped in a new SelectSet, separate from the one
            // GetSelectSet returns.
            return new SelectSet(new IntPtr(pSet));
        }
        #endregion

        /// <summary>
        /// Detaches the listener from the map's events, frees the handles that keep the callback
        /// delegates alive, and deletes the native map when this wrapper created it (m_isFree).
        /// Safe to call twice: the handles and the pointer are cleared.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            // Only the enumMapEvents attachment made by the constructors is removed here, and only
            // while the listener still passes MapIsPriorityListeners.
            if (m_native != null && m_listener != null && Module1.MapIsPriorityListeners((CGEvents*)m_listener))
            {
                Module1.RemovePriorityListener((CGEvents*)((long)m_native + 12),
                    (GListener*)m_listener, global::EventType.enumMapEvents);
            }
            // IsAllocated protects each Free, so fields never allocated, for example when
            // RegisterMapCallback did not run, are skipped.
            if (m_hDelegateHandlePropertyChanged.IsAllocated)
            {
                m_hDelegateHandlePropertyChanged.Free();
            }
            if (m_hDelegateHandleInsertLayer.IsAllocated)
            {
                m_hDelegateHandleInsertLayer.Free();
            }
            if (m_hDelegateHandleRemoveLayer.IsAllocated)
            {
                m_hDelegateHandleRemoveLayer.Free();
            }
            if (m_hDelegateHandleMoveLayer.IsAllocated)
            {
                m_hDelegateHandleMoveLayer.Free();
            }
            // The map is deleted only when m_isFree is true; the handle-taking constructor sets it
            // to false, so a borrowed map is left alive.
            if (m_isFree && m_native != null)
            {
                Module1.MapDelete((CGMap*)m_native);
            }
            // Clearing m_native makes every later guard fail, so members return their neutral
            // values after disposal.
            m_native = null;
        }

        /// <summary>
        /// No managed resources beyond those handled by ReleaseUnmanaged, so both Dispose paths end
        /// up doing the same native cleanup.
        /// </summary>
        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Both paths release the native side first and call the base Dispose in a finally block,
        /// so the base cleanup runs even if the release throws.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {

            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }

        }

        /// <summary>
        /// Set only by the constructor that takes a native handle; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private object m_parent;
    }
}
