/*
 * Holds one native GCD_MODELEMINFOStru pointer and owns it while the free flag is set, which the
 * constructor does. Dispose, the finalizer and a replacing Attach then delete it through
 * Module1.delete. Both Dispose paths end in the same FreeNativePointer call.
 */
using System;
using System.Runtime.CompilerServices;

internal unsafe class GcdModelElemInfoPointer : IDisposable
{
   private GCD_MODELEMINFOStru* _ptr;
   private bool _bFree;

   public GcdModelElemInfoPointer()
   {
      _ptr = null;
      _bFree = true;
   }

   ~GcdModelElemInfoPointer()
   {
      Dispose(false);
   }

   private void FreeNativePointer()
   {
      // Runs only for an owned, non-null pointer, and clears it so that repeated Dispose calls or
      // the finalizer delete nothing more.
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
   public GcdModelElemInfoPointer op_Assign(GCD_MODELEMINFOStru* t)
   {
      Attach(t);
      GcdModelElemInfoPointer self = this;
      return self;
   }

   [SpecialName]
   public static GCD_MODELEMINFOStru* op_MemberSelection(GcdModelElemInfoPointer an)
   {
      GCD_MODELEMINFOStru* ptr = an._ptr;
      return ptr;
   }

   public static implicit operator GCD_MODELEMINFOStru*(GcdModelElemInfoPointer an)
   {
      GCD_MODELEMINFOStru* ptr = an._ptr;
      return ptr;
   }

   /// <summary>
   /// Gives up the pointer without deleting it, whatever the free flag says, and the caller then
   /// holds it.
   /// </summary>
   public GCD_MODELEMINFOStru* Detach()
   {
      GCD_MODELEMINFOStru* ptr = _ptr;
      _ptr = null;
      return ptr;
   }

   public void Attach(GCD_MODELEMINFOStru* t)
   {
      if (t != null)
      {
         if ((IntPtr)_ptr != (IntPtr)t)
         {
            // Any previous pointer is deleted when _bFree is set.
            if (_bFree) Module1.delete(_ptr);
            _ptr = t;
         }
      }
      else
      {
         Detach();
      }
   }

   /// <summary>
   /// With false, Attach no longer deletes the old pointer and Dispose and the finalizer leave the
   /// current one alive.
   /// </summary>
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
