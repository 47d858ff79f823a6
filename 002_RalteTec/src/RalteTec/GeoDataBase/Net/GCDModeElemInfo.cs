/*
 * Presents a native element-information record (GCD_MODELEMINFOStru), allocated in the constructor
 * and owned through a GcdModelElemInfoPointer, as managed properties. Short flags become bools and
 * an enum, and Score is kept as a float. The two texts are ANSI strings at byte offsets 2
 * (ElemName) and 82 (ElemExplain). Load and Save exchange the record's raw 596 bytes, and when no
 * record is attached getters return defaults and setters do nothing.
 */
namespace RalteTec.GeoDataBase.Net
{
   using System;
   using System.Runtime.InteropServices;
   
   public unsafe class GCDModeElemInfo : IDisposable
   {
      public IntPtr Handle
      {
         get
         {
            
            // IntPtr.Zero when no record is attached, including after Dispose has freed it.
            IntPtr ptr = new IntPtr((void*)((GCD_MODELEMINFOStru*)m_native));
            return ptr;
         }
      }

      public ModeType ModeForm
      {
         get
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return ModeType.CommonType;
            }
            // Only code 1 reads as CommonType. Every other value, 0 included, reads as ZipType,
            // unlike GCDEngine.ModeForm, which falls back to CommonType.
            if (((GCD_MODELEMINFOStru*)m_native)->ModeForm == 1)
            {
               return ModeType.CommonType;
            }


            return ModeType.ZipType;
         }
         set
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return;
            }
            // Every value other than CommonType is stored as 2.
            if (value == ModeType.CommonType)
            {
               ((GCD_MODELEMINFOStru*)m_native)->ModeForm = (short) (1);
            }
            else
            {
               ((GCD_MODELEMINFOStru*)m_native)->ModeForm = (short) (2);
            }
         }
      }

      public string ElemName
      {
         get
         {
            
            var retStr = "";
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return string.Empty;
            }
            // Reads bytes from offset 2 up to the first zero byte.
            retStr = new string((sbyte*)((GCD_MODELEMINFOStru*)m_native) + 2);
            if (retStr == null)
            {
               return string.Empty;
            }

            return retStr;
         }
         set
         {
            
            // Null or empty names are ignored, whereas ElemExplain accepts an empty value.
            if((GCD_MODELEMINFOStru*)m_native == null || string.IsNullOrEmpty(value))
            {
               return;
            }
            sbyte* pstr = Module1.ManagedString2UnmanagedStringA(value);
            if (pstr == null)
            {
               return;
            }

            // A name shorter than 64 bytes is zero-padded to 64 by strncpy, which also erases a
            // longer previous name. For example, writing AB over ABCDEF leaves AB.
            Module1.strncpy((sbyte*)((GCD_MODELEMINFOStru*)m_native) + 2, pstr, 64u);
            Module1.DeleteArray(pstr);
            pstr = null;
         }
      }

      public string ElemExplain
      {
         get
         {
            
            var retStr = "";
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return string.Empty;
            }
            retStr = new string((sbyte*)((GCD_MODELEMINFOStru*)m_native) + 82);
            if (retStr == null)
            {
               return string.Empty;
            }

            return retStr;
         }
         set
         {
            
            // Only null is refused, so an empty string is copied and, through strncpy's zero
            // padding, clears the explanation.
            if((GCD_MODELEMINFOStru*)m_native == null || value == null)
            {
               return;
            }
            sbyte* pstr = Module1.ManagedString2UnmanagedStringA(value);
            if (pstr == null)
            {
               return;
            }

            // Up to 512 bytes are written from offset 82, reaching offset 593 of the 596-byte
            // record.
            Module1.strncpy((sbyte*)((GCD_MODELEMINFOStru*)m_native) + 82, pstr, 512u);
            Module1.DeleteArray(pstr);
            pstr = null;
         }
      }

      public double Score
      {
         get
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_MODELEMINFOStru*)m_native)->Score;
         }
         set
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return;
            }

            ((GCD_MODELEMINFOStru*)m_native)->Score = (float)value; 
         }
      }

      public int ElemPeculiar
      {
         get
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_MODELEMINFOStru*)m_native)->Peculiar;
         }
         set
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return;
            }

            ((GCD_MODELEMINFOStru*)m_native)->Peculiar = value; 
         }
      }

      public bool IsWant
      {
         get
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return false;
            }
            // Any positive stored value counts as true and zero or negative as false, while the
            // setter only ever writes 1 or 0.
            if (((GCD_MODELEMINFOStru*)m_native)->IsWant > 0)
            {

               return true;
            }


            return false;
         }
         set
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return;
            }

            ((GCD_MODELEMINFOStru*)m_native)->IsWant = value ? (short)1 : (short)0; 
         }
      }
      
      public bool IsIndexFld
      {
         get
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return false;
            }
            // Same rule as IsWant: any positive value reads as true.
            if (((GCD_MODELEMINFOStru*)m_native)->IsIndexFld > 0)
            {

               return true;
            }


            return false;
         }
         set
         {
            
            if ((GCD_MODELEMINFOStru*)m_native == null)
            {
               return;
            }

            ((GCD_MODELEMINFOStru*)m_native)->IsIndexFld = value ? (short)1 : (short)0; 
         }
      }

      /// <summary>
      /// Copies min(length, 596) bytes of b over the start of the record. A 100-byte array rewrites
      /// offsets 0 to 99 and leaves the rest unchanged, while bytes past 596 are ignored.
      /// </summary>
      public bool Load(byte[] b)
      {
         if((GCD_MODELEMINFOStru*)m_native == null || b == null)
         {
            return false;
         }
         try
         {
            int iSize = b.Length;
            if (iSize < 1)
            {
               return false;
            }
               
            // The temporary native buffer holds all of b and is freed right after the copy into
            // the record.
            sbyte* byteBuf = (sbyte*)Module1.NewArray((uint)iSize);
            if (byteBuf == null)
            {
               return false;
            }
               
            IntPtr p = (IntPtr) byteBuf;
            Marshal.Copy(b, 0, p, iSize);
            uint nCopy = (uint)Math.Min(iSize, 596);
            Module1.memcpy((GCD_MODELEMINFOStru*)m_native, byteBuf, nCopy);
            Module1.DeleteArray(byteBuf);

            byteBuf = null;
            return true;

            
         }
         catch (Exception)
         {
         }
         // Reached only when the copy threw, and the exception itself is dropped.
         return false;
      }

      /// <summary>
      /// Returns a fresh 596-byte snapshot in the layout Load reads back. It is null with no record
      /// attached or on failure.
      /// </summary>
      public byte[] Save()
      {
         if ((GCD_MODELEMINFOStru*)m_native == null)
         {
            return null;
         }
         byte[] retBuf = null;
         try
         {
            int iSize = 596;
            sbyte* byteBuf = (sbyte*)Module1.NewArray((uint)iSize);
            if (byteBuf == null)
            {
               return null;
            }

            Module1.memcpy(byteBuf, (GCD_MODELEMINFOStru*)m_native, (uint) iSize);

            retBuf = new byte[iSize];
            if (retBuf == null)
            {
               return null;
            }

            IntPtr p = new IntPtr(byteBuf);
            Marshal.Copy(p, retBuf, 0, iSize);
            
            Module1.DeleteArray(byteBuf);
            byteBuf = null;
         }
         catch (Exception)
         {
         }
         return retBuf;
      }
      /// <summary>
      /// Owns the native record, and its finalizer frees the record if this object is never
      /// disposed.
      /// </summary>
      private readonly GcdModelElemInfoPointer m_native;

      /// <summary>
      /// Creates a new zeroed 596-byte record, owned by this object and freed on dispose.
      /// </summary>
      public unsafe GCDModeElemInfo()
      {
         m_native = new GcdModelElemInfoPointer();
         m_native.op_Assign((GCD_MODELEMINFOStru*)Module1.@new((uint)sizeof(GCD_MODELEMINFOStru)));
      }

      public void ReleaseElemInfoResources()
      {

      }

      /// <summary>
      /// The finally block frees the record even if ReleaseElemInfoResources throws. With b false,
      /// nothing happens here, and the pointer wrapper's finalizer covers the record instead.
      /// </summary>
      protected virtual void Dispose(bool b)
      {
         if (b)
         {
            try
            {
               ReleaseElemInfoResources();
            }
            finally
            {
               {
                  IDisposable tmpd = m_native;
                  tmpd.Dispose();
               }
            }
         }
      }

      public void Dispose()
      {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }
}
