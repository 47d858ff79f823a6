/*
 * Static helpers that work on native objects through raw pointers, reading and writing fields at
 * fixed byte offsets, with 32-bit integers holding pointers and handles. Window wrappers keep
 * their handle at offset 32; device-context, GDI and menu wrappers keep theirs at offset 4. A
 * growable array of 16-byte tagRECT elements keeps its first element, end of used elements and end
 * of storage at offsets 4, 8 and 12, and its reserve, release and iterator methods work together
 * through those slots. The remaining methods reset fixed-layout structs, register callbacks by
 * slot, free objects on a flag bit, or forward to short-named helpers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RalteTec.GISControl;


partial class Module1
{
    /// <summary>
    /// Zeroes fourteen 4-byte callback slots at offsets 0 through 52, the same slots
    /// SetToolCallbackFunction fills, and returns the same pointer.
    /// </summary>
    internal unsafe static ToolCallbackNative* ResetToolCallback(ToolCallbackNative* d)
	{
		 *(int*)d = 0;
		 *(int*)((long)d + 4L) = 0;
		 *(int*)((long)d + 8L) = 0;
		 *(int*)((long)d + 12L) = 0;
		 *(int*)((long)d + 16L) = 0;
		 *(int*)((long)d + 20L) = 0;
		 *(int*)((long)d + 24L) = 0;
		 *(int*)((long)d + 28L) = 0;
		 *(int*)((long)d + 32L) = 0;
		 *(int*)((long)d + 40L) = 0;
		 *(int*)((long)d + 36L) = 0;
		 *(int*)((long)d + 44L) = 0;
		 *(int*)((long)d + 48L) = 0;
		 *(int*)((long)d + 52L) = 0;
		ToolCallbackNative* result = d;
		return result;
	}

	internal unsafe static void ReleaseToolCallback(ToolCallbackNative* d)
	{
	}

	/// <summary>
	/// Type is 1-based: type n writes to offset (n - 1) × 4, so type 3 lands at offset 8 and type
	/// 14 at offset 52. A type outside 1..14 matches no case and changes nothing.
	/// </summary>
	internal unsafe static void SetToolCallbackFunction(ToolCallbackNative* d, short type, void* funPtr)
	{
		switch (type - 1)
		{
		case 0:
			 *(int*)d = (int)funPtr;
			break;
		case 1:
			 *(int*)((long)d + 4L) = (int)funPtr;
			break;
		case 2:
			 *(int*)((long)d + 8L) = (int)funPtr;
			break;
		case 3:
			 *(int*)((long)d + 12L) = (int)funPtr;
			break;
		case 4:
			 *(int*)((long)d + 16L) = (int)funPtr;
			break;
		case 5:
			 *(int*)((long)d + 20L) = (int)funPtr;
			break;
		case 6:
			 *(int*)((long)d + 24L) = (int)funPtr;
			break;
		case 7:
			 *(int*)((long)d + 28L) = (int)funPtr;
			break;
		case 8:
			 *(int*)((long)d + 32L) = (int)funPtr;
			break;
		case 9:
			 *(int*)((long)d + 36L) = (int)funPtr;
			break;
		case 10:
			 *(int*)((long)d + 40L) = (int)funPtr;
			break;
		case 11:
			 *(int*)((long)d + 44L) = (int)funPtr;
			break;
		case 12:
			 *(int*)((long)d + 48L) = (int)funPtr;
			break;
		case 13:
			 *(int*)((long)d + 52L) = (int)funPtr;
			break;
		}
	}

	/// <summary>
	/// Runs the empty ReleaseToolCallback, then frees the memory only when bit 0 of e is set: e = 1
	/// or 3 frees it, and e = 0 or 2 leaves it allocated. The same address is returned either way,
	/// so after a freeing call it must not be dereferenced.
	/// </summary>
	internal unsafe static void* DestroyToolCallback(ToolCallbackNative* d, uint e)
	{
		Module1.ReleaseToolCallback(d);
		if ((e & 1u) != 0u)
		{
			delete((void*)d);
		}
		void* result = (void*)d;
		return result;
	}

	/// <summary>
	/// Same pattern as DestroyToolCallback, with bck doing the cleanup. DestroySnaptor and
	/// DestroyEditOper below follow it with bhg and bli.
	/// </summary>
	internal unsafe static void* DestroyHotKey(CGHotKey* d, uint e)
	{
		Module1.bck(d);
		if ((e & 1u) != 0u)
		{
			delete((void*)d);
		}
		void* result = (void*)d;
		return result;
	}


	/// <summary>
	/// The element count is kept at offset 8 of this array header, the slot AppendElement
	/// increments.
	/// </summary>
	internal unsafe static int GetElementCount(ac* d)
	{
		int result =  *(int*)((long)d + 8L);
		return result;
	}

	/// <summary>
	/// Offset 0 holds the buffer, offset 4 the element size in bytes and offset 8 the count. The
	/// byte offset count × size goes to bcj, bch copies size bytes from newElement, and the count
	/// grows by one. With count 2 and size 12, offset 24 is passed, 2 is returned as the new index,
	/// and the count becomes 3.
	/// </summary>
	internal unsafe static int AppendElement(ac* d, int* newElement)
	{
		int num =  *(int*)((long)d + 8L);
		Module1.bcj( *(int*)d, num *  *(int*)((long)d + 4L), 0u);
		Module1.bch( *(int*)d, (void*)newElement, (uint)( *(int*)((long)d + 4L)));
		 *(int*)((long)d + 8L) = num + 1;
		int result = num;
		return result;
	}

	/// <summary>
	/// Hands the object at byte offset 12 to beo and returns its text pointer; GetLogicErrorMessage
	/// reads the same offset.
	/// </summary>
	internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* d)
	{
		sbyte* result = Module1.beo((std.cg*)((long)d + 12L));
		return result;
	}

	/// <summary>
	/// Passes the handle at offset 32 to EnableWindow with 1; DisableWindow passes 0. Neither
	/// checks d for null, unlike GetWindowHandle.
	/// </summary>
	internal unsafe static void EnableWindowOn(CWnd* d)
	{
		EnableWindow( *(int*)((long)d + 32L), 1);
	}

	internal unsafe static void DisableWindow(CWnd* d)
	{
		EnableWindow( *(int*)((long)d + 32L), 0);
	}

	internal unsafe static void ExchangeDialogData(CWnd* d, CDataExchange* pDX)
	{
	}

	internal unsafe static void DumpObject(CObject* d, CDumpContext* dc)
	{
	}

	internal unsafe static void AssertObjectValid(CObject* d)
	{
	}

	internal unsafe static void SerializeObject(CObject* d, CArchive* ar)
	{
	}

	internal unsafe static void FreeMemory(void* p)
	{
		delete(p);
	}

	internal unsafe static void* AllocateMemory(uint nSize)
	{
		void* result = @new(nSize);
		return result;
	}

	internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* d)
	{
		sbyte* result = Module1.beo((std.cg*)((long)d + 12L));
		return result;
	}

	internal unsafe static void* DestroySnaptor(CGSnaptor* d, uint e)
	{
		Module1.bhg(d);
		if ((e & 1u) != 0u)
		{
			delete((void*)d);
		}
		void* result = (void*)d;
		return result;
	}


	internal unsafe static int GetCount(fo* d)
	{
		int result =  *(int*)((long)d + 8L);
		return result;
	}

	internal unsafe static SelectSetItem* GetItemAt(fo* d, int nIndex)
	{
		SelectSetItem* result = Module1.GetItemAtChecked(d, nIndex);
		return result;
	}

	/// <summary>
	/// Valid indexes run from 0 to count - 1, with the count at offset 8; anything else, negatives
	/// included, returns null. Otherwise the byte offset index × element size (offset 4) goes to
	/// bcj, and beu's pointer is the item. With an element size of 20, index 3 gives offset 60.
	/// </summary>
	internal unsafe static SelectSetItem* GetItemAtChecked(fo* d, int nIndex)
	{
		SelectSetItem* result;
		if (nIndex < 0 || nIndex >=  *(int*)((long)d + 8L))
		{
			result = null;
		}
		else
		{
			int num = nIndex *  *(int*)((long)d + 4L);
			Module1.bcj( *(int*)d, num, 0u);
			result = (SelectSetItem*)Module1.beu( *(int*)d, (uint)( *(int*)((long)d + 4L)));
		}
		return result;
	}

	internal static double abs(double _X)
	{
		double result = Math.Abs(_X);
		return result;
	}

	internal unsafe static void GetWindowClientRect(CWnd* d, tagRECT* lpRect)
	{
		GetClientRect( *(int*)((long)d + 32L), lpRect);
	}

	/// <summary>
	/// Draws on the handle at offset 4 of d, as DrawPolygon and DrawRectangle also do, and returns
	/// the GDI call's result.
	/// </summary>
	internal unsafe static int DrawEllipse(CDC* d, int x1, int y1, int x2, int y2)
	{
		int result = Ellipse( *(int*)((long)d + 4L), x1, y1, x2, y2);
		return result;
	}

	internal unsafe static int DrawPolygon(CDC* d, tagPOINT* lpPoints, int nCount)
	{
		int result = Polygon( *(int*)((long)d + 4L), lpPoints, nCount);
		return result;
	}

	/// <summary>
	/// Computes in double through sqrtf and narrows back to float; a negative input gives NaN, as
	/// Math.Sqrt does.
	/// </summary>
	internal static float sqrt(float _X)
	{
		float result = Module1.sqrtf(_X);
		return result;
	}

	internal static float sqrtf(float _X)
	{
		float result = (float)Math.Sqrt((double)_X);
		return result;
	}

	internal unsafe static int DrawRectangle(CDC* d, int x1, int y1, int x2, int y2)
	{
		int result = Rectangle( *(int*)((long)d + 4L), x1, y1, x2, y2);
		return result;
	}

	/// <summary>
	/// The destination handle is read directly from offset 4 of d. The source goes through
	/// GetDeviceHandle, so a null pSrcDC becomes a null source handle.
	/// </summary>
	internal unsafe static int CopyDeviceBits(CDC* d, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
	{
		int result = BitBlt( *(int*)((long)d + 4L), x, y, nWidth, nHeight, Module1.GetDeviceHandle(pSrcDC), xSrc, ySrc, dwRop);
		return result;
	}

	/// <summary>
	/// A null wrapper yields a null handle; otherwise the int at offset 4 is turned back into a
	/// handle pointer.
	/// </summary>
	internal unsafe static HDC__* GetDeviceHandle(CDC* d)
	{
		HDC__* result;
		if (d == null)
		{
			result = null;
		}
		else
		{
			result = (HDC__*)( *(int*)((long)d + 4L));
		}
		return result;
	}

	internal unsafe static CFont* FontFromHandle(HFONT__* hFont)
	{
		CFont* result = (CFont*)Module1.bfr((void*)hFont);
		return result;
	}

	/// <summary>
	/// The bitmap's handle comes from GetGdiHandle, which maps a null bitmap to a null handle. It
	/// is selected into the handle at offset 4 of d, and bfs's result is returned as a CBitmap
	/// pointer.
	/// </summary>
	internal unsafe static CBitmap* SelectBitmap(CDC* d, CBitmap* pBitmap)
	{
		CBitmap* result = (CBitmap*)Module1.bfs( *(int*)((long)d + 4L), Module1.GetGdiHandle((CGdiObject*)pBitmap));
		return result;
	}

	internal unsafe static void* GetGdiHandle(CGdiObject* d)
	{
		void* result;
		if (d == null)
		{
			result = null;
		}
		else
		{
			result = (void*)( *(int*)((long)d + 4L));
		}
		return result;
	}

	internal unsafe static int CreateCompatibleBitmapFor(CBitmap* d, CDC* pDC, int nWidth, int nHeight)
	{
		int result = Module1.bft((CGdiObject*)d, (void*)CreateCompatibleBitmap( *(int*)((long)pDC + 4L), nWidth, nHeight));
		return result;
	}

	/// <summary>
	/// A null pDC becomes a null handle through GetDeviceHandle, which CreateCompatibleDC treats as
	/// the screen. The new DC handle is passed with d to bfu.
	/// </summary>
	internal unsafe static int CreateCompatibleDeviceContext(CDC* d, CDC* pDC)
	{
		int result = Module1.bfu(d, CreateCompatibleDC(Module1.GetDeviceHandle(pDC)));
		return result;
	}

	internal unsafe static void ReleaseObject(CObject* d)
	{
	}

	internal unsafe static CObject* AsObject(CObject* d)
	{
		return d;
	}

	/// <summary>
	/// Clears 204 bytes in all: four memset runs cover bytes 0-31, 32-95, 96-127 and 128-191, and
	/// three int writes clear bytes 192 through 203.
	/// </summary>
	internal unsafe static GHotKeyVal* ResetHotKeyValue(GHotKeyVal* d)
	{
		Module1.memset((void*)d, 0, 32u);
		Module1.memset((void*)((long)d + 32L), 0, 64u);
		Module1.memset((void*)((long)d + 96L), 0, 32u);
		Module1.memset((void*)((long)d + 128L), 0, 64u);
		 *(int*)((long)d + 192L) = 0;
		 *(int*)((long)d + 196L) = 0;
		 *(int*)((long)d + 200L) = 0;
		return d;
	}

	internal unsafe static CDC* GetWindowDeviceContext(CWnd* d)
	{
		CDC* result = Module1.bgw(GetDC( *(int*)((long)d + 32L)));
		return result;
	}

	/// <summary>
	/// A null enumerator does nothing. Otherwise bhw runs first, then bhv is called until it
	/// returns null. Each element it yields goes to the GElement overload of this method with the
	/// same display, pen and highlight flag.
	/// </summary>
	internal unsafe static void HilightXorFrmViewPort(CGScreenDisplay* pDisp, CGElementEnum* pElementEnum, short sDashPen, int bHilight)
	{
		if (pElementEnum != null)
		{
			Module1.bhw(pElementEnum);
			GElement* element = Module1.bhv(pElementEnum);
			while (element != null)
			{
				Module1.HilightXorFrmViewPort(pDisp, element, sDashPen, bHilight);
				element = Module1.bhv(pElementEnum);
			}
		}
	}

	/// <summary>
	/// Same walk as HilightXorFrmViewPort, passing the drag points and side to the GElement
	/// overload for each element.
	/// </summary>
	internal unsafe static void MoveXorFrmViewPort(CGScreenDisplay* pDisp, CGElementEnum* pElementEnum, tagPOINT* downPnt, tagPOINT* upPnt, short dragside, short sDashPen)
	{
		if (pElementEnum != null)
		{
			Module1.bhw(pElementEnum);
			GElement* element = Module1.bhv(pElementEnum);
			while (element != null)
			{
				Module1.MoveXorFrmViewPort(pDisp, element, downPnt, upPnt, dragside, sDashPen);
				element = Module1.bhv(pElementEnum);
			}
		}
	}

	internal unsafe static void ClearVector(std.fu* d)
	{
		Module1.ReleaseVectorStorage(d);
	}

	/// <summary>
	/// The index must be below GetVectorCapacity, the count of elements between offsets 4 and 8;
	/// otherwise _invalid_parameter_noinfo is called. The address is begin + index × 16, so index 3
	/// is 48 bytes past the start.
	/// </summary>
	internal unsafe static tagRECT* GetVectorElementAt(std.fu* d, uint _Pos)
	{
		if (_Pos >= Module1.GetVectorCapacity(d))
		{
			Module1._invalid_parameter_noinfo();
		}
		tagRECT* result = (tagRECT*)( *(int*)((long)d + 4L) + (int)(_Pos * 16u));
		return result;
	}

	/// <summary>
	/// Counts 16-byte elements from offset 4 to offset 12, the end of reserved storage. Shifting
	/// the byte gap right by 4 divides it by 16, so 160 bytes give 10. A null start reports 0.
	/// </summary>
	internal unsafe static uint GetVectorSize(std.fu* d)
	{
		uint result;
		if ( *(int*)((long)d + 4L) == 0)
		{
			result = 0u;
		}
		else
		{
			result = (uint)(( *(int*)((long)d + 12L) -  *(int*)((long)d + 4L)) >> 4);
		}
		return result;
	}

	internal unsafe static std.ft* CreateVectorBeginIterator(std.fu* d, std.ft* e)
	{
		Module1.InitIterator(e, (tagRECT*)( *(int*)((long)d + 4L)), (std._Container_base*)d);
		std.ft* result = e;
		return result;
	}

	/// <summary>
	/// Same arithmetic as GetVectorSize, but up to offset 8, the end of the used elements.
	/// ReserveVector sets offset 8 equal to offset 4, so a freshly reserved array gives 0 here.
	/// </summary>
	internal unsafe static uint GetVectorCapacity(std.fu* d)
	{
		uint result;
		if ( *(int*)((long)d + 4L) == 0)
		{
			result = 0u;
		}
		else
		{
			result = (uint)(( *(int*)((long)d + 8L) -  *(int*)((long)d + 4L)) >> 4);
		}
		return result;
	}

	/// <summary>
	/// Zeroes all three pointers first, so storage held before is not released here and the array
	/// should be empty on entry. A zero capacity returns false. For capacity 4 with storage at B,
	/// offsets 4 and 8 become B and offset 12 becomes B + 64. Capacities above GetMaxSize call apj
	/// instead and still return true, with the pointers left at zero.
	/// </summary>
	internal unsafe static bool ReserveVector(std.fu* d, uint _Capacity)
	{
		 *(int*)((long)d + 4L) = 0;
		 *(int*)((long)d + 8L) = 0;
		 *(int*)((long)d + 12L) = 0;
		bool result;
		if (_Capacity == 0u)
		{
			result = false;
		}
		else
		{
			if (Module1.GetMaxSize(d) < _Capacity)
			{
				Module1.apj();
			}
			else
			{
				 *(int*)((long)d + 4L) = (int)Module1.AllocateBlock((std.StdHandleBlock*)d, _Capacity);
				 *(int*)((long)d + 8L) =  *(int*)((long)d + 4L);
				 *(int*)((long)d + 12L) =  *(int*)((long)d + 4L) + (int)_Capacity * 16;
			}
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Destroys the used range from offset 4 to offset 8, frees the block sized by offsets 4 to 12,
	/// and zeroes all three slots. With a null start it only zeroes them, so calling it twice in a
	/// row frees nothing twice.
	/// </summary>
	internal unsafe static void ReleaseVectorStorage(std.fu* d)
	{
		if ( *(int*)((long)d + 4L) != 0)
		{
			Module1.DestroyRange(d, (tagRECT*)( *(int*)((long)d + 4L)), (tagRECT*)( *(int*)((long)d + 8L)));
			Module1.DeallocateBlock((std.StdHandleBlock*)d, (tagRECT*)( *(int*)((long)d + 4L)), (uint)(( *(int*)((long)d + 12L) -  *(int*)((long)d + 4L)) >> 4));
		}
		 *(int*)((long)d + 4L) = 0;
		 *(int*)((long)d + 8L) = 0;
		 *(int*)((long)d + 12L) = 0;
	}

	/// <summary>
	/// Returns the position just past the filled run, _Ptr + count × 16; filling 3 elements returns
	/// _Ptr + 48.
	/// </summary>
	internal unsafe static tagRECT* FillRange(std.fu* d, tagRECT* _Ptr, uint _Count, tagRECT* _Val)
	{
		Module1.apv(_Ptr, _Count, _Val, (std.StdHandleBlock*)d);
		tagRECT* result = (tagRECT*)((long)_Ptr + (int)(_Count * 16u));
		return result;
	}

	/// <summary>
	/// SetAllocator ignores its second argument, so this only returns d.
	/// </summary>
	internal unsafe static std.fx* AssignAllocator(std.fx* d, std.StdHandleBlock* _Al)
	{
		Module1.SetAllocator((std.StdHandleBlock*)d, _Al);
		return d;
	}

	internal unsafe static std.StdHandleBlock* GetAllocator(std.StdHandleBlock* d)
	{
		return d;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static std.StdHandleBlock* SetAllocator(std.StdHandleBlock* d, std.StdHandleBlock* e)
	{
		return d;
	}

	/// <summary>
	/// The end iterator points at offset 8, the end of the used elements, while the begin iterator
	/// uses offset 4.
	/// </summary>
	internal unsafe static std.ft* CreateVectorEndIterator(std.fu* d, std.ft* e)
	{
		Module1.InitIterator(e, (tagRECT*)( *(int*)((long)d + 8L)), (std._Container_base*)d);
		std.ft* result = e;
		return result;
	}

	internal unsafe static uint GetMaxSize(std.fu* d)
	{
		uint result = Module1.ComputeMaxSize((std.StdHandleBlock*)d);
		return result;
	}

	internal unsafe static void DestroyRange(std.fu* d, tagRECT* _First, tagRECT* _Last)
	{
		Module1.apw(_First, _Last, (std.StdHandleBlock*)d);
	}

	internal unsafe static void DeallocateBlock(std.StdHandleBlock* d, tagRECT* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static tagRECT* AllocateBlock(std.StdHandleBlock* d, uint _Count)
	{
		tagRECT* result = Module1.aqa(_Count, 0);
		return result;
	}

	internal unsafe static std.ft* InitIterator(std.ft* d, tagRECT* _Ptr, std._Container_base* _Pvector)
	{
		Module1.InitIteratorRange((std.fy*)d, _Ptr, _Pvector);
		return d;
	}

	internal unsafe static int ComputeIteratorDistance(std.ft* d, std.fy* _Right)
	{
		int result = Module1.ComputeIteratorDifference((std.fy*)d, _Right);
		return result;
	}

	/// <summary>
	/// 268435455 × 16 = 4294967280, the largest element count whose 16-byte total still fits in 32
	/// bits. The comparison with 0 always holds, so 1 is never returned.
	/// </summary>
	internal unsafe static uint ComputeMaxSize(std.StdHandleBlock* d)
	{
		uint result = 268435455u;
		uint result2;
		if (0u < result)
		{
			result2 = result;
		}
		else
		{
			result2 = 1u;
		}
		uint result3 = result2;
		return result3;
	}

	internal unsafe static std.ft* AdvanceIterator(std.ft* d, int _Off)
	{
		Module1.apu((std.fy*)d, _Off);
		std.ft* result = d;
		return result;
	}

	/// <summary>
	/// Requires a non-null container and a pointer between that container's offsets 4 and 8
	/// inclusive, calling _invalid_parameter_noinfo otherwise. Offset 0 then keeps the container
	/// and offset 4 the pointer, the two slots ComputeIteratorDifference reads.
	/// </summary>
	internal unsafe static std.fy* InitIteratorRange(std.fy* d, tagRECT* _Ptr, std._Container_base* _Pvector)
	{
		Module1.ResetIteratorBase((std.fz*)d);
		if (_Pvector == null || (uint)( *(int*)((long)_Pvector + 4L)) > (uint)_Ptr || (uint)_Ptr > (uint)( *(int*)((long)_Pvector + 8L)))
		{
			Module1._invalid_parameter_noinfo();
		}
		 *(int*)d = (int)_Pvector;
		 *(int*)((long)d + 4L) = (int)_Ptr;
		return d;
	}

	/// <summary>
	/// Both iterators must name the same non-null container at offset 0. The byte gap between their
	/// pointers at offset 4, shifted right by 4, is the element distance: 0x1040 minus 0x1000 is 64
	/// bytes, or 4 elements.
	/// </summary>
	internal unsafe static int ComputeIteratorDifference(std.fy* d, std.fy* _Right)
	{
		if ( *(int*)d == 0 ||  *(int*)d !=  *(int*)_Right)
		{
			Module1._invalid_parameter_noinfo();
		}
		int result = ( *(int*)((long)d + 4L) -  *(int*)((long)_Right + 4L)) >> 4;
		return result;
	}

	internal unsafe static std.fz* ResetIteratorBase(std.fz* d)
	{
		Module1.ClearIteratorBase((std._Iterator_base*)d);
		return d;
	}

	internal unsafe static tagRECT* CopyRangeTo(std.fu* d, tagRECT* _First, tagRECT* _Last, tagRECT* _Ptr)
	{
		tagRECT* result = Module1.aqd(_First, _Last, _Ptr, (std.StdHandleBlock*)d);
		return result;
	}

	internal unsafe static std._Nonscalar_ptr_iterator_tag GetPointerIteratorTag(tagRECT** d, tagRECT** e)
	{
		std._Nonscalar_ptr_iterator_tag result = default(std._Nonscalar_ptr_iterator_tag);
		return result;
	}

	
	/// <summary>
	/// Steps 16 bytes at a time, so _First and _Last must be a whole number of elements apart or
	/// the loop never meets _Last. Each step ends in the empty ReleaseElement.
	/// </summary>
	internal unsafe static void DestroyRangeElements(tagRECT* _First, tagRECT* _Last, std.StdHandleBlock* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
	{
		while ((int)_First != (int)_Last)
		{
			Module1.DestroyElement(_Al, _First);
			_First = (tagRECT*)((long)_First + 16L);
		}
	}

	internal unsafe static tagRECT* GetIteratorTarget(tagRECT** _It)
	{
		tagRECT* result;
		std._Unchanged_checked_iterator_base_type_tag _Unchanged_checked_iterator_base_type_tag = default(std._Unchanged_checked_iterator_base_type_tag);
		result = Module1.GetIteratorTargetUnchecked(_It, _Unchanged_checked_iterator_base_type_tag);
		return result;
	}

	internal unsafe static std.random_access_iterator_tag* GetRandomAccessTag(std.random_access_iterator_tag* d, tagRECT** e, tagRECT** g)
	{
		std.random_access_iterator_tag* result = d;
		return result;
	}

	internal unsafe static std._Undefined_move_tag GetUndefinedMoveTag(tagRECT** d)
	{
		std._Undefined_move_tag result = default(std._Undefined_move_tag);
		return result;
	}

	internal unsafe static void ConstructElement(std.StdHandleBlock* d, tagRECT* _Ptr, tagRECT* _Val)
	{
		Module1.aqn(_Ptr, _Val);
	}

	internal unsafe static void DestroyElement(std.StdHandleBlock* d, tagRECT* _Ptr)
	{
		Module1.ReleaseElement(_Ptr);
	}

	internal unsafe static tagRECT* MoveRange(tagRECT* _First, tagRECT* _Last, tagRECT* _Dest, std.StdHandleBlock* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
	{
		tagRECT* result = Module1.aqp(_First, _Last, _Dest, _Al);
		return result;
	}

	internal unsafe static tagRECT* GetIteratorTargetUnchecked(tagRECT** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
	{
		tagRECT* result = (tagRECT*)( *(int*)_It);
		return result;
	}

	internal unsafe static void ReleaseElement(tagRECT* _Ptr)
	{
	}

	/// <summary>
	/// Placement form: it ignores the size and returns _Where without allocating.
	/// </summary>
	internal unsafe static void* AllocateWithPlacement(uint __unnamed000, void* _Where)
	{
		void* result = _Where;
		return result;
	}

	internal unsafe static std._Iterator_base* ClearIteratorBase(std._Iterator_base* d)
	{
		 *(int*)d = 0;
		return d;
	}

	internal unsafe static CBrush* GetBrushFromHandle(HBRUSH__* hBrush)
	{
		CBrush* result = (CBrush*)Module1.bfr((void*)hBrush);
		return result;
	}


    /// <summary>
    /// Writes fun at a fixed offset per event: Click at 4 and on in steps of 4 up to Resize at 48,
    /// then SetFocus 52, KillFocus 56, Paint 60, DragDrop 64, GoogleAddressToPoint 68,
    /// GetPolygonArea 72, Size 76 and OnDraw 80. KeyUp, for example, goes to offset 28. MouseClick
    /// and PointToPoint store nothing.
    /// </summary>
    internal unsafe static bool SetEventCallback(CGISControlListener* d, void* fun, RalteTec.GISControl.EventType type)
	{
		RalteTec.GISControl.EventType type2 = type;
		switch (type2)
		{
		case RalteTec.GISControl.EventType.Click:
			 *(int*)((long)d + 4L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.Destroy:
			 *(int*)((long)d + 8L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.DblClick:
			 *(int*)((long)d + 12L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.CurrentTool:
			 *(int*)((long)d + 16L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.KeyDown:
			 *(int*)((long)d + 20L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.KeyPress:
			 *(int*)((long)d + 24L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.KeyUp:
			 *(int*)((long)d + 28L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.MouseDown:
			 *(int*)((long)d + 32L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.MouseHover:
			 *(int*)((long)d + 36L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.MouseMove:
			 *(int*)((long)d + 40L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.MouseUp:
			 *(int*)((long)d + 44L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.Resize:
			 *(int*)((long)d + 48L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.Size:
			 *(int*)((long)d + 76L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.OnDraw:
			 *(int*)((long)d + 80L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.Paint:
			 *(int*)((long)d + 60L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.SetFocus:
			 *(int*)((long)d + 52L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.KillFocus:
			 *(int*)((long)d + 56L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.MouseClick:
			break;
		case RalteTec.GISControl.EventType.PointToPoint:
			break;
		case RalteTec.GISControl.EventType.DragDrop:
			 *(int*)((long)d + 64L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.GoogleAddressToPoint:
			 *(int*)((long)d + 68L) = (int)fun;
			break;
		case RalteTec.GISControl.EventType.GetPolygonArea:
			 *(int*)((long)d + 72L) = (int)fun;
			break;
		}

		 *(sbyte*)((long)d + 84L) = 1;
		// Every call reaches here with the byte at offset 84 just set to 1, and returns true
		// whatever the event type.
		bool result = true;
		return result;
	}

    internal unsafe static CPoint* SetPointCoordinates(CPoint* d, int initX, int initY)
	{
		 *(int*)d = initX;
		 *(int*)((long)d + 4L) = initY;
		return d;
	}


	/// <summary>
	/// Width is right (offset 8) minus left (offset 0); height below is bottom (12) minus top (4).
	/// Left 10 and right 50 give 40, and an inverted rectangle gives a negative value.
	/// </summary>
	internal unsafe static int GetRectWidth(CRect* d)
	{
		int result =  *(int*)((long)d + 8L) -  *(int*)d;
		return result;
	}

	internal unsafe static int GetRectHeight(CRect* d)
	{
		int result =  *(int*)((long)d + 12L) -  *(int*)((long)d + 4L);
		return result;
	}

    internal unsafe static tagRECT* AsRECT(CRect* d)
	{
		tagRECT* result = (tagRECT*)((tagRECT*)d);
		return result;
	}

	internal unsafe static CRect* AsRect(CRect* d)
	{
		return d;
	}

    /// <summary>
    /// Returns null for a null wrapper, otherwise the handle at offset 32.
    /// </summary>
    internal unsafe static HWND__* GetWindowHandle(CWnd* d)
	{
        HWND__* result;
		if (d == null)
		{
            result = null;
		}
		else
		{
            result = (HWND__*)( *(int*)((long)d + 32L));
		}
		return result;
	}


	/// <summary>
	/// Sets the short at 0 to 0, the short at 2 to -1 and the short at 4 to 0, and zeroes the ints
	/// at 8, 16 and 28 and the byte at 24. Offsets 8 and 16 are each written twice with the same
	/// value.
	/// </summary>
	internal unsafe static CLayoutTool.Oper_State* ResetOperState(CLayoutTool.Oper_State* d)
	{
		 *(short*)d = 0;
		 *(short*)((long)d + 2L) = -1;
		 *(short*)((long)d + 4L) = 0;
		 *(int*)((long)d + 8L) = 0;
		 *(int*)((long)d + 8L) = 0;
		 *(int*)((long)d + 16L) = 0;
		 *(int*)((long)d + 16L) = 0;
		 *(sbyte*)((long)d + 24L) = 0;
		 *(int*)((long)d + 28L) = 0;
		return d;
	}

	/// <summary>
	/// The tool state is the int at offset 36, and the method always returns 1. State 1 is left
	/// alone. State 2 stays 2 but sets the int at 108 to 1. States 0 and 3 become 1, and other
	/// values are untouched. OnLayoutToolLButtonDown stores 3, so the next activation turns it back
	/// into 1.
	/// </summary>
	internal unsafe static int ActivateLayoutTool(CLayoutTool* d, int Reseved)
	{
		int result;
		if (1 ==  *(int*)((long)d + 36L))
		{
			result = 1;
		}
		else
		{
			if (2 ==  *(int*)((long)d + 36L))
			{
				 *(int*)((long)d + 108L) = 1;
			}
			if (3 ==  *(int*)((long)d + 36L) || 0 ==  *(int*)((long)d + 36L))
			{
				 *(int*)((long)d + 36L) = 1;
			}
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Returns 1 without touching the tool; the LButtonUp, KeyDown and KeyUp handlers below do the
	/// same.
	/// </summary>
	internal unsafe static int OnLayoutToolButtonDown(CLayoutTool* d, int Button, int Shift, int X, int Y)
	{
		int result = 1;
		return result;
	}

	/// <summary>
	/// Stores state 3 at offset 36 before handing the event to anj, and returns anj's result.
	/// </summary>
	internal unsafe static int OnLayoutToolLButtonDown(CLayoutTool* d, int Button, int Shift, int X, int Y)
	{
		 *(int*)((long)d + 36L) = 3;
		int result = Module1.anj((CIABaseTool*)d, Button, Shift, X, Y);
		return result;
	}

	internal unsafe static int OnLayoutToolLButtonUp(CLayoutTool* d, int Button, int Shift, int X, int Y)
	{
		int result = 1;
		return result;
	}

	internal unsafe static int OnLayoutToolKeyDown(CLayoutTool* d, uint Button, uint nRepCnt, uint Shift)
	{
		int result = 1;
		return result;
	}

	internal unsafe static int OnLayoutToolKeyUp(CLayoutTool* d, uint Button, uint nRepCnt, uint Shift)
	{
		int result = 1;
		return result;
	}

	internal unsafe static void ResetLayoutTool(CLayoutTool* d)
	{
	}

	/// <summary>
	/// Reads the menu handle at offset 4, asks Win32 for the submenu at nPos, and passes that
	/// handle to bjx.
	/// </summary>
	internal unsafe static CMenu* GetSubMenuAt(CMenu* d, int nPos)
	{
        CMenu* result = Module1.bjx(GetSubMenu( *(int*)((long)d + 4L), nPos));
		return result;
	}

	/// <summary>
	/// The resource id is cut to 16 bits before both AfxFindResourceHandle and LoadMenuA, so ids
	/// above 65535 wrap. The loaded handle and d go to bjy.
	/// </summary>
	internal unsafe static int LoadMenuResource(CMenu* d, uint nIDResource)
	{
        int result = Module1.bjy(d, LoadMenuA(AfxFindResourceHandle((ushort)nIDResource, 4), (ushort)nIDResource));
		return result;
	}

	internal unsafe static void* DestroyEditOper(CGDataEditOper* d, uint e)
	{
		Module1.bli(d);
		if ((e & 1u) != 0u)
		{
			delete((void*)d);
		}
		void* result = (void*)d;
		return result;
	}

	/// <summary>
	/// Sets bytes 0 and 1 to 1, bytes 2, 3 and 8 to 0, the int at 4 to 8 and the double at 16 to
	/// 0.5, then zeroes the 64 bytes from 24 through 87. Bytes 9 to 15 are left as they were.
	/// </summary>
	internal unsafe static GViewDefParam* ResetViewDefParam(GViewDefParam* d)
	{
		 *(sbyte*)d = 1;
		 *(sbyte*)((long)d + 1L) = 1;
		 *(sbyte*)((long)d + 2L) = 0;
		 *(sbyte*)((long)d + 3L) = 0;
		 *(int*)((long)d + 4L) = 8;
		 *(sbyte*)((long)d + 8L) = 0;
		 *(double*)((long)d + 16L) = 0.5;
		Module1.memset((void*)((long)d + 24L), 0, 64u);
		return d;
	}

	/// <summary>
	/// This and the other runtime-class and message-map getters forward to short-named helpers; the
	/// view pointers they take are never read.
	/// </summary>
	internal unsafe static CRuntimeClass* GetLayoutToolRuntimeClass()
	{
		CRuntimeClass* result = Module1.bnz();
		return result;
	}

    internal unsafe static AFX_MSGMAP* GetLayoutViewMessageMap(CLayoutView* d)
	{
		AFX_MSGMAP* result = Module1.asq();
		return result;
	}

    /// <summary>
    /// This and the other mouse, key and context-menu handlers in this class pass only d to bnq and
    /// ignore their other arguments.
    /// </summary>
    internal unsafe static void OnLeftButtonDownHandler(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}

    internal unsafe static void OnLeftButtonUpHandler(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}

	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		int num = SendMessageA(hWnd, Msg, wParam, lParam);
		return num;
	}

	internal unsafe static CRuntimeClass* GetLayoutViewExRuntimeClass()
	{
		CRuntimeClass* result = Module1.boc();
		return result;
	}

    internal unsafe static AFX_MSGMAP* GetLayoutViewExMessageMap(CLayoutViewEx* d)
	{
        AFX_MSGMAP* result = Module1.atm();
		return result;
	}

	internal unsafe static CRuntimeClass* GetMapViewRuntimeClass()
	{
		CRuntimeClass* result = Module1.boq();
		return result;
	}

    internal unsafe static AFX_MSGMAP* GetMapViewMessageMap(CMapView* d)
	{
        AFX_MSGMAP* result = Module1.atv();
		return result;
	}

	internal unsafe static CRuntimeClass* GetMapViewExRuntimeClass()
	{
		CRuntimeClass* result = Module1.bpb();
		return result;
	}

	internal unsafe static AFX_MSGMAP* GetMapViewExMessageMap(CMapViewEx* d)
	{
        AFX_MSGMAP* result = Module1.aus();
		return result;
	}

	/// <summary>
	/// Format 15 is tested first, and format 1 only if that fails. A match sets its own byte (469
	/// or 470) and the shared byte at 468. The result is 1 whenever 468 is nonzero, and this method
	/// never clears it, so one accepted drag keeps later calls returning 1.
	/// </summary>
	internal unsafe static uint HandleDragEnter(CMapViewEx* d, COleDataObject* pDataObject, uint dwKeyState, CPoint point)
	{
		if (Module1.box(pDataObject, 15, 0) != 0)
		{
			 *(sbyte*)((long)d + 469L) = 1;
			 *(sbyte*)((long)d + 468L) = 1;
		}
		else
		{
			if (Module1.box(pDataObject, 1, 0) != 0)
			{
				 *(sbyte*)((long)d + 470L) = 1;
				 *(sbyte*)((long)d + 468L) = 1;
			}
		}
		uint result;
		if ( *(sbyte*)((long)d + 468L) != 0)
		{
			result = 1u;
		}
		else
		{
			result = 0u;
		}
		return result;
	}

	internal unsafe static uint DelegateDragEnter(CMapViewEx* d, COleDataObject* pDataObject, uint dwKeyState, CPoint point)
	{
		uint result = Module1.bow((CView*)d, pDataObject, dwKeyState, point);
		return result;
	}

	internal unsafe static uint DelegateDrop(CMapViewEx* d, COleDataObject* pDataObject, uint dropDefault, uint dropList, CPoint point)
	{
		uint result = Module1.bov((CView*)d, pDataObject, dropDefault, dropList, point);
		return result;
	}

	/// <summary>
	/// bos is given str1 and the text bei takes from str2; a zero from bos becomes true.
	/// </summary>
	internal unsafe static bool AreStringsEqual(ATL.cd* str1, ATL.cd* str2)
	{
		int num;
		if (Module1.bos(str1, Module1.bei((ATL.dh*)str2)) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	internal unsafe static bool IsStringEqualToPointer(ATL.cd* str1, sbyte* psz2)
	{
		int num;
		// The test here matches AreStringsEqual: it yields true when bos returns zero.
		if (Module1.bos(str1, psz2) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool result = num != 0;
		return result;
	}

	/// <summary>
	/// Reads the handle at offset 32 without a null check, asks Win32 for its parent, and passes
	/// that handle to bct.
	/// </summary>
	internal unsafe static CWnd* GetParentWindow(CWnd* d)
	{
        CWnd* result = Module1.bct(GetParent( *(int*)((long)d + 32L)));
		return result;
	}

	internal unsafe static CRuntimeClass* GetPreViewRuntimeClass()
	{
		CRuntimeClass* result = Module1.bpf();
		return result;
	}

    internal unsafe static AFX_MSGMAP* GetPreViewMessageMap(CPreView* d)
	{
		AFX_MSGMAP* result = Module1.avi();
		return result;
	}

	internal unsafe static void OnKeyDownView(CWnd* d, uint nChar, uint nRepCnt, uint nFlags)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnKeyUpView(CWnd* d, uint nChar, uint nRepCnt, uint nFlags)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnContextMenuView(CWnd* d, CWnd* pWnd, CPoint pos)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnLeftButtonDoubleClick(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnRightButtonDown(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnRightButtonUp(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnMiddleButtonDown(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}

	internal unsafe static void OnMiddleButtonUp(CWnd* d, uint nFlags, CPoint point)
	{
		Module1.bnq(d);
	}
}
