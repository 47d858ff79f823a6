/*
 * Exposes the settings of a native CGPrinter through a managed wrapper that keeps the pointer
 * inside a PrinterHandle. When the handle is empty, getters fall back to a neutral value (0, 0.0,
 * false, an empty string, IntPtr.Zero or PageOrientation.Unknown) and setters skip the native call
 * entirely. Strings cross the boundary as unmanaged byte strings built with
 * ManagedString2UnmanagedStringA and freed with Module1.Free right after use. Several paper
 * queries first call GetPaperCount and return a default when the count is not positive. Disposing
 * the Printer disposes the handle, which deletes the native printer unless its free flag was
 * cleared.
 */
using System;

namespace RalteTec.GeoMap
{
    public class Printer : IDisposable { 
        /// <summary>
        /// The only state the wrapper keeps; every member converts it to a CGPrinter pointer and
        /// treats IntPtr.Zero as meaning there is no printer.
        /// </summary>
        readonly private PrinterHandle m_native;

        public unsafe  IntPtr Handle
        {
            get
            { 
		       IntPtr _retVal;
		       // An empty handle gives IntPtr.Zero through the implicit conversion.
		       IntPtr _t0 = new System.IntPtr((void*) ((CGPrinter*)m_native));
		       _retVal = _t0;
		       return _retVal;
            }
        }
        public unsafe  String Name
        {
            get
            {
                String _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    // Returns String.Empty, not null, when there is no native printer.
                    _retVal = String.Empty;
                }
                else
                {
                    _retVal = Module1.UnManagedString2ManagedStringA(Module1.GetName( PrinterHandle.op_MemberSelection(m_native)));
                }
                return _retVal;
            }
            set
            {
		       // Initialized to null so the variable has a defined value when the guard fails and
		       // no conversion happens.
		       sbyte* s_strname = null;
                // A null value is ignored just like a missing printer, so setting Name to null
                // leaves the native name unchanged.
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native) && null != value)
                {
                    // Converted to an unmanaged byte string for the native call; if the conversion
                    // yields null, SetName is skipped.
                    s_strname = Module1.ManagedString2UnmanagedStringA(value);
                    if (s_strname != null)
                    {
			             Module1.SetName( PrinterHandle.op_MemberSelection(m_native), s_strname);
                         // Freed right after SetName returns, and the local is cleared afterwards
                         // so it cannot be used again.
                         Module1.Free((void*)s_strname);
                         s_strname = null;
                    }
                }
            }
        }
        public unsafe bool IsValid
        {
            get
            {
		       bool _retVal;
		       if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
		       {
			       _retVal = false;
		       }
		       else
		       {
                     // Forwards the native answer; the Orientation getter also checks it before
                     // reading.
                     _retVal = Module1.IsValid( PrinterHandle.op_MemberSelection(m_native));
		       }
		       return _retVal;
            }
        }
        public unsafe int CopyCount
        {
            get
            {
                // Returns the native count widened to int, or 0 when there is no printer.
                Int32 _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
                else
                {
                    _retVal = Module1.GetCopyCount(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // Narrowed to Int16: in the default unchecked context a value above 32767
                    // wraps, so 40000 arrives as -25536.
                    Module1.SetCopyCount(PrinterHandle.op_MemberSelection(m_native), (Int16)value);
                }
            }
        }
        public unsafe bool IsPartialPrint
        {
            get
            {
                bool _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = false;
                }
                else
                {
                    _retVal = Module1.GetPartialPrint(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)(CGPrinter*)  m_native)
                {
                    Module1.SetPartialPrint(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }

        public unsafe int FromPage
        { 
            get
            {	 
               int _retVal;
                if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
		        else
		        {
                     _retVal = Module1.GetFromPage( PrinterHandle.op_MemberSelection(m_native));
		        }

                return _retVal;
            }

            set
            {

                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // FromPage and ToPage are also narrowed to Int16 on the way in and wrap the
                    // same way past 32767; the getters return int.
                    Module1.SetFromPage(PrinterHandle.op_MemberSelection(m_native),  (Int16)value);
                }
            }
        }

        public unsafe int ToPage
        {
            get
            {
                Int32 _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
                else
                {
                    _retVal = Module1.GetToPage(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    Module1.SetToPage(PrinterHandle.op_MemberSelection(m_native), (Int16)value);
                }
            }
        }

        public unsafe PageOrientation Orientation
        {
            get
            {
                PageOrientation _retVal;
                // The || chain short-circuits, so IsValid and GetPaperCount run only with a
                // non-null pointer. An invalid printer, or one that reports zero papers, gives
                // Unknown without calling GetOrientation.
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native) || !Module1.IsValid(PrinterHandle.op_MemberSelection(m_native)) || Module1.GetPaperCount(PrinterHandle.op_MemberSelection(m_native)) == 0)
                {
                    _retVal = PageOrientation.Unknown;
                }
                else
                {
                    // Cast from the native orientation by number, so the managed PageOrientation
                    // must keep the same member values.
                    _retVal = (PageOrientation)Module1.GetOrientation(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // The setter does not apply the validity and paper-count checks that the
                    // getter uses.
                    Module1.SetOrientation(PrinterHandle.op_MemberSelection(m_native), (global::PageOrientation) value);
                }
            }
        }

        public unsafe bool SetPrintProperty()
        { 
            bool _retVal;
            Int32 _tt0;

		    if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
		    {
			    _retVal = false;
		    }
		    else
		    {
		         // Only a positive native result counts as success.
		         _tt0 = Module1.SetPrintProperty(PrinterHandle.op_MemberSelection(m_native));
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

        public unsafe String GetState()
        {
            sbyte* _retVal;
            if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
            {
                return "";
            }

            _retVal = Module1.GetState(PrinterHandle.op_MemberSelection(m_native));
            // A null state string from the native side, like a missing printer, comes back as an
            // empty string and never as null.
            if (_retVal == null)
            {
                return "";
            }
            else
            {
                return Module1.UnManagedString2ManagedStringA(_retVal);
            }
        } 
        public unsafe Int32 PaperCount
        {
            get
            {
                Int32 _retVal;
                if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
		        else
		        {
                    // Read directly, with no validity check; the paper-indexed members below use
                    // this count as their guard.
                    _retVal = Module1.GetPaperCount(PrinterHandle.op_MemberSelection(m_native));
		        }
                return _retVal;
            }
        }
        public unsafe String GetPaperName(Int32 index)
        {
		    String _retVal;
		    Int32 _tt0;

		    if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
		    {
			    _retVal = String.Empty;
		    }
		    else
		    {
		         // When the count is 0 or less the method returns null, while a missing printer
		         // gives String.Empty, so callers must handle both.
		         _tt0 = Module1.GetPaperCount(PrinterHandle.op_MemberSelection(m_native));
			     if(_tt0 <= 0)
			     {
				     _retVal =null;
			     }
			     else
			     {
				     // index is not compared with the paper count; it is passed to GetPaperName as
				     // given.
				     _retVal = Module1.UnManagedString2ManagedStringA(Module1.GetPaperName( PrinterHandle.op_MemberSelection(m_native),  index));
			     }
		    }
		    return _retVal;
	    }

	    public unsafe Int32  GetPaperIndex(String  strPaperName)
        {
            sbyte* s_strPaperName;
            Int32 _retVal;
            // A missing printer or a null name returns 0 without calling the native lookup.
            if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native) || null == strPaperName)
            {
                _retVal = 0;
            }
            else
            {
                s_strPaperName = Module1.ManagedString2UnmanagedStringA(strPaperName);
                if (s_strPaperName == null)
                {
                    _retVal = 0;
                }
                else
                {
                    Int32 index = Module1.GetPaperIndex( PrinterHandle.op_MemberSelection(m_native), s_strPaperName);
                    // The buffer is freed once the lookup has used it and before the result is
                    // returned.
                    Module1.Free((void*)s_strPaperName);
                    s_strPaperName = null;
                    _retVal = index;
                }
            }
            return _retVal;
        }
        public unsafe Int32 CurPaper
        {
            get
            {
                Int32 _retVal;
                Int32 _ti0;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
                else
                {
                     // The current paper is read only when at least one paper is reported; a count
                     // of 0 or less gives 0.
                     _ti0 = Module1.GetPaperCount(PrinterHandle.op_MemberSelection(m_native));
                    if (_ti0 <= 0)
                    {
                        _retVal  = 0;
                    }
                    else
                    {
                        _retVal = Module1.GetCurPaper(PrinterHandle.op_MemberSelection(m_native));
                    }
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // The setter sends value without checking it against PaperCount.
                    Module1.SetCurPaper(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }
      
        public unsafe Int32 PaperSourceCount
        {
            get
            {
                Int32 _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
                else
                {
                     _retVal = Module1.GetPaperSourceCount(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
        }
        public unsafe String  GetPaperSourceName(Int32 index)
        {
		    String _retVal;
		    Int32 _tt0;

		    if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
		    {
			    _retVal = String.Empty;
		    }
		    else
		    {
		         // Uses the same paper-count guard as GetPaperName: null when the count is not
		         // positive, String.Empty when there is no printer.
		         _tt0 = Module1.GetPaperCount(PrinterHandle.op_MemberSelection(m_native));
			     if(_tt0 <= 0)
			     {
				     _retVal = null;
			     }
			     else
			     {
				     _retVal = Module1.UnManagedString2ManagedStringA(Module1.GetPaperSourceName( PrinterHandle.op_MemberSelection(m_native), index));
			     }
		    }
		    return _retVal;
        }
         
        public unsafe Int32 GetPaperSourceIndex(String  strPaperName)
        {
            sbyte* s_strPaperName;
            Int32 _retVal;
            if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native) || null == strPaperName)
            {
                _retVal = 0;
            }
            else
            {
                // Same pattern as GetPaperIndex: convert, look up, then free. A missing printer, a
                // null name or a failed conversion returns 0.
                s_strPaperName = Module1.ManagedString2UnmanagedStringA(strPaperName);
                if (s_strPaperName == null)
                {
                    _retVal = 0;
                }
                else
                {
                    Int32 index = Module1.GetPaperSourceIndex( PrinterHandle.op_MemberSelection(m_native), s_strPaperName);
                    Module1.Free((void*)s_strPaperName);
                    s_strPaperName = null;
                    _retVal = index;
                }
            }
            return _retVal;
        }
        public unsafe Int32 CurPaperSource
        {
            get
            {
                Int32 _retVal;
                Int32 _ti0;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0;
                }
		        else
		        {
		             // As in CurPaper, the current source is read only when GetPaperCount reports
		             // at least one paper.
		             _ti0 = Module1.GetPaperCount(PrinterHandle.op_MemberSelection(m_native));
			         if(_ti0 <= 0)
			         {
				         _retVal =  0;
			         }
			         else
			         {
				         _retVal =  Module1.GetCurPaperSource(PrinterHandle.op_MemberSelection(m_native));
			         }
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // Forwarded without any range check.
                    Module1.SetCurPaperSource(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }
        
        public unsafe Double LeftMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    // Margins pass to and from Module1 as unchanged Double values, and the getters
                    // give 0.0 when there is no printer.
                    _retVal = Module1.GetLeftMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // The value is sent without being compared with MinLeftMargin.
                    Module1.SetLeftMargin(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }
        public unsafe Double TopMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    _retVal = Module1.GetTopMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // Same as LeftMargin: forwarded without a check against MinTopMargin.
                    Module1.SetTopMargin(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }
        public unsafe Double RightMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    _retVal = Module1.GetRightMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    // The right and bottom margins follow the same pass-through rule as
                    // LeftMargin.
                    Module1.SetRightMargin(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }

        public unsafe Double BottomMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    _retVal = Module1.GetBottomMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGPrinter*) m_native))
                {
                    Module1.SetBottomMargin(PrinterHandle.op_MemberSelection(m_native), value);
                }
            }
        }
        public unsafe Double MinLeftMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    // The Min margins are read-only here; they come from the native printer, and
                    // this class never sets them.
                    _retVal = Module1.GetMinLeftMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
        }
        public unsafe Double MinTopMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    _retVal = Module1.GetMinTopMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
        }
        public unsafe Double MinRightMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    _retVal = Module1.GetMinRightMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
        }
        public unsafe Double MinBottomMargin
        {
            get
            {
                Double _retVal;
                if (IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = 0.0;
                }
                else
                {
                    _retVal = Module1.GetMinBottomMargin(PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
        }

        public unsafe IntPtr PrintDC
        {
            get
            {
                System.IntPtr _retVal;
                if( IntPtr.Zero == (IntPtr)((CGPrinter*) m_native))
                {
                    _retVal = System.IntPtr.Zero;
                }
                else
                {
                    // The native pointer is converted to IntPtr unchanged; IntPtr.Zero is also
                    // what an empty handle gives.
                    _retVal = (IntPtr) Module1.GetPrintDC( PrinterHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }            
        }

         /// <summary>
         /// Empty hook that Dispose(true) calls first; managed cleanup added here runs before the
         /// native handle is disposed.
         /// </summary>
         public void ReleaseManaged()
         {
         }




		#region IDisposable 成员
		/// <summary>
		/// Does work only when disposing. The class has no finalizer, so a Printer that is never
		/// disposed leaves the native object to the PrinterHandle finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			
			if (disposing)
			{
				try
				{
					ReleaseManaged();
				}
				finally
				{
					// Placed in finally so the native printer is still released if ReleaseManaged
					// throws.
					m_native.Dispose();
				}
			}
		}

		public  void Dispose() {
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		#endregion
		}
}

	/// <summary>
	/// Holds the CGPrinter pointer under the same free-flag and Detach rules as MapDisposeHandle
	/// and LayoutDisposeHandle.
	/// </summary>
	class PrinterHandle : System.IDisposable {

		unsafe private CGPrinter* _ptr;
		bool _bFree;

		public unsafe PrinterHandle ( CGPrinter* t) {
			_ptr = t;
			_bFree = true;
		}

		unsafe private void ReleaseNative() {
			if (_bFree && _ptr != null) {
            CGPrinter *old;
            void * result;

				old = _ptr;
				if( old != null) {
					// Module1.Delete runs only when the flag is set and the pointer is non-null;
					// the pointer is then zeroed, so release happens at most once.
					result = (void *) Module1.Delete( old, 1u);
				}
				else {
				}
				_ptr = (CGPrinter*) 0;
			}
		}

		private void Release() {
			ReleaseNative();
		}
        [System.Runtime.CompilerServices.SpecialName]
		public unsafe PrinterHandle  op_Assign( CGPrinter* t) {
			// Attach deletes the old pointer first when the handle owns it, then takes t;
			// returning this lets the call read like an assignment.
			Attach(t);
			PrinterHandle self;
			self = this;
			return self;
		}
		
		public static unsafe implicit operator CGPrinter* (PrinterHandle handle) {
            CGPrinter* ptr;
			ptr = handle._ptr;
			return ptr;
		}
		/// <summary>
		/// Clears the handle without deleting anything; ownership of the returned pointer passes to
		/// the caller.
		/// </summary>
		public unsafe  CGPrinter* Detach() {
            CGPrinter* result;
			CGPrinter* old;
			old = _ptr;
			_ptr = (CGPrinter*) 0;
			result = old;
			return result;
		}

		public unsafe void Attach( CGPrinter* t) {
            if (t != null) {
                // Reattaching the pointer already held does nothing, so it is not deleted while
                // the handle still holds it.
                if ((IntPtr)_ptr != (IntPtr)t) {
                    CGPrinter* old;
                    void* result;
                    old = _ptr;
                    if (_bFree && old != null)
                    {
                        // The old pointer is deleted only when _bFree is true, as in
                        // ReleaseNative.
                        result = (void *) Module1.Delete(old, 1u);
                    }
                    else {
                    }
                    _ptr = t;
                }
            }
            else {
                // A null t empties the handle the same way Detach does and leaves the old object
                // alive.
                Detach();
            }
        

		}

		/// <summary>
		/// With false, Dispose, the finalizer and Attach never delete the held pointer.
		/// </summary>
		public void SetFreeFlag(bool bfree) {
			_bFree = bfree;
		}

		#region IDisposable 成员

		protected virtual void Dispose ( bool disposing) {
			if (disposing) {
				Release();
			}
			else {
				this.ReleaseNative();
			}
		}

		public  void Dispose() {
			Dispose(true);
			// After an explicit Dispose this stops a finalizer pass that would find nothing left
			// to delete.
			GC.SuppressFinalize(this);
		}

		~PrinterHandle() {
			// Reached only when Dispose was not called; it frees the native printer on the
			// finalizer thread if the handle still owns it.
			Dispose(false);
		}

		#endregion

        public unsafe PrinterHandle(){
            _ptr = null;
            _bFree = true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe CGPrinter* op_MemberSelection(PrinterHandle handle) {
            CGPrinter* ptr;
			ptr = handle._ptr;
			return ptr;
		}
	}
