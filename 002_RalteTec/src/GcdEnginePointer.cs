/*
 * Wraps one native GCD_ENGINEStru pointer and deletes it through Module1.delete while its free
 * flag is set, which the constructor does. Deletion happens on Dispose, on finalization, or when
 * Attach replaces the pointer. Detach and a null Attach drop the pointer without deleting it.
 */
using System;
using System.Runtime.CompilerServices;

internal unsafe class GcdEnginePointer : IDisposable
{
   private GCD_ENGINEStru* _ptr;
   private bool _bFree;

   public GcdEnginePointer()
   {
      _ptr = null;
      _bFree = true;
   }

   ~GcdEnginePointer()
   {
      Dispose(false);
   }

   /// <summary>
   /// Nulling the pointer after delete means a later Dispose or the finalizer finds nothing to
   /// delete twice.
   /// </summary>
   private void FreeNativePointer()
   {
      if (_bFree && _ptr != null)
      {
         Module1.delete(_ptr);
         _ptr = null;
      }
   }

   private void DisposeNativePointer()
   {
      FreeNativePointer();
   }

   [SpecialName]
   public GcdEnginePointer op_Assign(GCD_ENGINEStru* t)
   {
      Attach(t);
      GcdEnginePointer self = this;
      return self;
   }

   [SpecialName]
   public static GCD_ENGINEStru* op_MemberSelection(GcdEnginePointer an)
   {
      GCD_ENGINEStru* ptr = an._ptr;
      return ptr;
   }

   /// <summary>
   /// Hands out the raw pointer but keeps ownership, so the wrapper still deletes it later.
   /// </summary>
   public static implicit operator GCD_ENGINEStru*(GcdEnginePointer an)
   {
      GCD_ENGINEStru* ptr = an._ptr;
      return ptr;
   }

   public GCD_ENGINEStru* Detach()
   {
      GCD_ENGINEStru* ptr = _ptr;
      _ptr = null;
      return ptr;
   }

   public void Attach(GCD_ENGINEStru* t)
   {
      if (t != null)
      {
         // Re-attaching the pointer already held changes nothing, so it is not deleted while still
         // in use.
         if ((IntPtr)_ptr != (IntPtr)t)
         {
            // The old pointer is deleted here only when _bFree is set.
            if (_bFree) Module1.delete(_ptr);
            _ptr = t;
         }
      }
      else
      {
         Detach();
      }
   }

   public void SetFreeFlag(bool bfree)
   {
      _bFree = bfree;
   }

   protected virtual void Dispose(bool b)
   {
      if (b)
      {
         DisposeNativePointer();
      }
      else
      {
         FreeNativePointer();
      }
   }

   public void Dispose()
   {
      Dispose(true);
      GC.SuppressFinalize(this);
   }
}
