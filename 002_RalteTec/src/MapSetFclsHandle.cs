/*
 * Holds one native tagMAPSET_FCLS_INFO pointer, and the _bFree flag decides whether this wrapper
 * deletes it. A pointer comes in through op_Assign or Attach. It is read back through
 * op_MemberSelection or the implicit conversion. It leaves through Detach, which hands it back
 * without deleting it, or through Dispose, which ends in ReleasePointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Same ownership rules as MapSetFrmHandle. Attach deletes the previous pointer only when
/// _bFree is set, and release frees only when _bFree is set.
/// </summary>
internal class MapSetFclsHandle : IDisposable
{
   private unsafe tagMAPSET_FCLS_INFO* _ptr;

   private bool _bFree; 

   public unsafe MapSetFclsHandle()
   {
      this._ptr = null;
      // _bFree starts true, so a new handle owns whatever it is given until SetFreeFlag(false) is
      // called.
      this._bFree = true;
   }

   unsafe private void ReleasePointer()
   {
      bool flag = this._bFree && this._ptr != null;
      if (flag)
      {
         Module1.delete(this._ptr);
         // Clearing _ptr after the delete means a second Dispose or ReleasePointer finds null and
         // deletes nothing.
         this._ptr = null;
      }
   }


   private void DisposeManaged()
   {
      this.ReleasePointer();
   }


   [SpecialName]
   unsafe public MapSetFclsHandle op_Assign(tagMAPSET_FCLS_INFO* t)
   {
      this.Attach(t);
      return this;
   }


   [SpecialName]
   unsafe public static tagMAPSET_FCLS_INFO* op_MemberSelection(MapSetFclsHandle an)
   {
      tagMAPSET_FCLS_INFO* ptr = an._ptr;
      return ptr;
   }


   unsafe public static implicit operator tagMAPSET_FCLS_INFO*(MapSetFclsHandle an)
   {
      tagMAPSET_FCLS_INFO* ptr = an._ptr;
      return ptr;
   }

   unsafe public tagMAPSET_FCLS_INFO* Detach()
   {
      tagMAPSET_FCLS_INFO* ptr = this._ptr;
      // Detach only clears the field and never deletes, so the caller takes over the record
      // whatever _bFree says.
      this._ptr = null;
      return ptr;
   }

   unsafe public void Attach(tagMAPSET_FCLS_INFO* t)
   {
      bool flag = t != null;
      if (flag)
      {
         bool flag2 = this._ptr != t;
         if (flag2)
         {
               if (_bFree) Module1.delete(this._ptr);
               this._ptr = t;
         }
      }
      else
      {
         // A null argument goes through Detach, so Attach(null) drops the held pointer without
         // deleting it, even when _bFree is set.
         this.Detach();
      }
   }

   public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
   {
      this._bFree = bfree;
   }

   protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
   {
      if (b)
      {
         this.DisposeManaged();
      }
      else
      {
         // Both branches end in ReleasePointer, so the flag passed in does not change what is
         // freed.
         this.ReleasePointer();
      }
   }


   public void Dispose()
   {
      this.Dispose(true);
      GC.SuppressFinalize(this);
   }
}
