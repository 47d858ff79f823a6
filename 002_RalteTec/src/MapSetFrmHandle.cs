/*
 * Wraps a single native tagMAPSET_FRM_INFO pointer for MapSetFrmInfo, and the _bFree flag chooses
 * whether the wrapper deletes it. A pointer enters through op_Assign or Attach. It is read through
 * op_MemberSelection or the implicit pointer conversion. It leaves through Detach, which hands it
 * back undeleted, or through Dispose, which reaches ReleasePointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class MapSetFrmHandle : IDisposable
{
   unsafe private tagMAPSET_FRM_INFO* _ptr;

   private bool _bFree;

   unsafe public MapSetFrmHandle()
   {
      this._ptr = null;
      // With _bFree true by default, the record given to a new handle is deleted by Dispose unless
      // SetFreeFlag(false) is called first.
      this._bFree = true;
   }


   private void DisposeManaged()
   {
      this.ReleasePointer();
   }

   [SpecialName]
   unsafe public MapSetFrmHandle op_Assign(tagMAPSET_FRM_INFO* t)
   {
      this.Attach(t);
      return this;
   }

   [SpecialName]
   unsafe public static tagMAPSET_FRM_INFO* op_MemberSelection(MapSetFrmHandle an)
   {
      tagMAPSET_FRM_INFO* result = an._ptr;
      return result;
   }

   unsafe public static implicit operator tagMAPSET_FRM_INFO*(MapSetFrmHandle an)
   {
      tagMAPSET_FRM_INFO* ptr = an._ptr;
      return ptr;
   }

   unsafe public tagMAPSET_FRM_INFO* Detach()
   {
      tagMAPSET_FRM_INFO* ptr = this._ptr;
      this._ptr = null;
      return ptr;
   }

   unsafe public void Attach(tagMAPSET_FRM_INFO* t)
   {
      bool flag = t != null;
      if (flag)
      {
         // Attaching a new pointer deletes the old one only when _bFree is set; attaching the
         // pointer already held does nothing.
         bool flag2 = this._ptr != t;
         if (flag2)
         {
               if (_bFree) Module1.delete(this._ptr);
               this._ptr = t;
         }
      }
      else
      {
         // A null pointer empties the handle through Detach and deletes nothing.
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
         this.ReleasePointer();
      }
   }

   public void Dispose()
   {
      this.Dispose(true);
      GC.SuppressFinalize(this);
   }

   unsafe private void ReleasePointer()
   {
      bool flag = this._bFree && this._ptr != null;
      if (flag)
      {
         Module1.delete(this._ptr);
         // Nulling after the delete makes a repeated Dispose find nothing to delete.
         this._ptr = null;
      }
   }
}
