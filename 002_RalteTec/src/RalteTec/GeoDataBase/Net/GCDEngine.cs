/*
 * Exposes a native engine record (GCD_ENGINEStru), allocated in the constructor and owned through
 * a GcdEnginePointer, as typed properties. Integer and float fields go straight through the
 * struct. The three text fields are ANSI strings at fixed byte offsets: Name at 4, Owner at 132
 * and Cross at 192. Each enum property maps to stored codes 1 and 2. Load and Save move the
 * record's raw 256 bytes in and out, so a record saved from one instance can be loaded into
 * another. Accessors that touch the record return a default and ignore writes when none is
 * attached.
 */
namespace RalteTec.GeoDataBase.Net
{
   using System;
   using System.Runtime.InteropServices;

   public unsafe class GCDEngine : IDisposable
   {
      public IntPtr Handle
      {
         get
         {
            
            // Raw address of the record for passing to native calls. It is IntPtr.Zero once
            // Dispose has run, because the wrapper clears its pointer when it frees the record.
            IntPtr ptr = new IntPtr((void*)((GCD_ENGINEStru*)m_native));
            return ptr;
         }
      }

      public int GcdID
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            // GcdID is the first four bytes of the record, read as an int through the pointer
            // itself, and Name follows it at offset 4.
            return *(int*)(GCD_ENGINEStru*)m_native;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            *(int*)(GCD_ENGINEStru*)m_native = value; 
         }
      }

      public int RefTbID
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_ENGINEStru*)m_native)->RefTbID;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            ((GCD_ENGINEStru*)m_native)->RefTbID = value; 
         }
      }

      public int AliasTbID
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_ENGINEStru*)m_native)->AliasTbID;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            ((GCD_ENGINEStru*)m_native)->AliasTbID = value; 
         }
      }

      public int AlterTblID
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_ENGINEStru*)m_native)->AlterTblID;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            ((GCD_ENGINEStru*)m_native)->AlterTblID = value; 
         }
      }

      public int WordBaseID
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_ENGINEStru*)m_native)->WordBaseID;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            ((GCD_ENGINEStru*)m_native)->WordBaseID = value; 
         }
      }
      
      public FormType ModeFormType
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return FormType.FixUp;
            }
            // Code 1 is FixUp and 2 is Combine. Any other stored value, such as 0, also reads as
            // FixUp.
            switch (((GCD_ENGINEStru*)m_native)->ModeFormType)
            {
               case 1:
                  return FormType.FixUp;
                  
               case 2:
                  return FormType.Combine;
            }
            return FormType.FixUp;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }
            // Enum values other than FixUp and Combine leave the stored code unchanged.
            switch (value)
            {
               case FormType.FixUp:
                  ((GCD_ENGINEStru*)m_native)->ModeFormType = 1;
                  break;
               case FormType.Combine:
                  ((GCD_ENGINEStru*)m_native)->ModeFormType = 2;
                  break; 
            }
         }
      }
      
      public ModeType ModeForm
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return ModeType.CommonType;
            }
            // Same coding as ModeFormType: 1 is CommonType, 2 is ZipType, and any other code reads
            // as CommonType.
            switch (((GCD_ENGINEStru*)m_native)->ModeForm)
            {
               case 1:
                  return ModeType.CommonType;
                  
               case 2:
                  return ModeType.ZipType;
            }
            return ModeType.CommonType;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }
            // Enum values other than the two handled here leave the stored code as it was.
            switch (value)
            {
               case ModeType.CommonType:
                  ((GCD_ENGINEStru*)m_native)->ModeForm = 1;
                  break;
               case ModeType.ZipType:
                  ((GCD_ENGINEStru*)m_native)->ModeForm = 2;
                  break; 
            }
         }
      }

      public CodeType GcdType
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return CodeType.China;
            }
            // Reads the struct's Type field: 1 is China, 2 is Foreign, and any other code falls
            // back to China.
            switch (((GCD_ENGINEStru*)m_native)->Type)
            {
               case 1:
                  return CodeType.China;
                  
               case 2:
                  return CodeType.Foreign;
            }
            return CodeType.China;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }
            // Only China and Foreign write a code, so any other value leaves Type untouched.
            switch (value)
            {
               case CodeType.China:
                  ((GCD_ENGINEStru*)m_native)->Type = 1;
                  break;
               case CodeType.Foreign:
                  ((GCD_ENGINEStru*)m_native)->Type = 2;
                  break; 
            }
         }
      }

      public string Name
      {
         get
         {
            
            var retStr = "";
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return string.Empty;
            }
            // Reads bytes from offset 4 up to the first zero byte.
            retStr = new string((sbyte*)((GCD_ENGINEStru*)m_native) + 4);
            if (retStr == null)
            {
               return string.Empty;
            }

            return retStr;
         }
         set
         {
            
            // Null or empty values are ignored, so this setter cannot clear a name.
            if((GCD_ENGINEStru*)m_native == null || string.IsNullOrEmpty(value))
            {
               return;
            }
            sbyte* pstr = Module1.ManagedString2UnmanagedStringA(value);
            if (pstr == null)
            {
               return;
            }

            // Copies at most 128 bytes and zeroes the field's last byte, so a longer name is cut
            // to 127 and the read stops before Owner.
            Module1.strncpy((sbyte*)((GCD_ENGINEStru*)m_native) + 4, pstr, 128u);
            ((sbyte*)((GCD_ENGINEStru*)m_native))[131] = 0;
            Module1.DeleteArray(pstr);
            pstr = null;
         }
      }

      public string Owner
      {
         get
         {
            
            var retStr = "";
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return string.Empty;
            }
            // Owner is read from offset 132 up to its first zero byte.
            retStr = new string((sbyte*)((GCD_ENGINEStru*)m_native) + 132);
            if (retStr == null)
            {
               return string.Empty;
            }

            return retStr;
         }
         set
         {
            
            if((GCD_ENGINEStru*)m_native == null || string.IsNullOrEmpty(value))
            {
               return;
            }
            sbyte* pstr = Module1.ManagedString2UnmanagedStringA(value);
            if (pstr == null)
            {
               return;
            }

            // At most 30 bytes are copied from offset 132, and byte 161, the last of them, is then
            // zeroed, so at most 29 characters survive. For example, a 40-byte owner keeps its
            // first 29.
            Module1.strncpy((sbyte*)((GCD_ENGINEStru*)m_native) + 132, pstr, 30u);
            ((sbyte*)((GCD_ENGINEStru*)m_native))[161] = 0;
            Module1.DeleteArray(pstr);
            pstr = null;
         }
      }

      public string Cross
      {
         get
         {
            
            var retStr = "";
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return string.Empty;
            }
            // Cross begins at offset 192 and holds up to 63 bytes and a terminator, so it ends
            // exactly at the 256-byte struct size.
            retStr = new string((sbyte*)((GCD_ENGINEStru*)m_native) + 192);
            if (retStr == null)
            {
               return string.Empty;
            }

            return retStr;
         }
         set
         {
            
            if((GCD_ENGINEStru*)m_native == null || string.IsNullOrEmpty(value))
            {
               return;
            }
            sbyte* pstr = Module1.ManagedString2UnmanagedStringA(value);
            if (pstr == null)
            {
               return;
            }

            // A 70-byte value fills offsets 192 to 255 with its first 64 bytes, and the last byte
            // is then overwritten with zero.
            Module1.strncpy((sbyte*)((GCD_ENGINEStru*)m_native) + 192, pstr, 64u);
            ((sbyte*)((GCD_ENGINEStru*)m_native))[255] = 0;
            Module1.DeleteArray(pstr);
            pstr = null;
         }
      }

      public double LowCScore
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            // The stored float widens to double on read.
            return ((GCD_ENGINEStru*)m_native)->LowCScore;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            ((GCD_ENGINEStru*)m_native)->LowCScore = (float)value; 
         }
      }

      public double LowMScore
      {
         get
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return 0;
            }


            return ((GCD_ENGINEStru*)m_native)->LowMScore;
         }
         set
         {
            
            if ((GCD_ENGINEStru*)m_native == null)
            {
               return;
            }

            ((GCD_ENGINEStru*)m_native)->LowMScore = (float)value; 
         }
      }

      /// <summary>
      /// Overwrites the start of the record with the first min(length, 256) bytes of b. A 10-byte
      /// array changes only GcdID and the first six Name bytes and leaves the rest as it was, while
      /// bytes past 256 are ignored.
      /// </summary>
      public bool Load(byte[] b)
      {
         if((GCD_ENGINEStru*)m_native == null || b == null)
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
               
            // b is first copied into a temporary native buffer, which is freed right after the
            // memcpy into the record.
            sbyte* byteBuf = (sbyte*)Module1.NewArray((uint)iSize);
            if (byteBuf == null)
            {
               return false;
            }
               
            IntPtr p = (IntPtr) byteBuf;
            Marshal.Copy(b, 0, p, iSize);
            uint nCopy = (uint)Math.Min(iSize, 256);
            Module1.memcpy((GCD_ENGINEStru*)m_native, byteBuf, nCopy);
            Module1.DeleteArray(byteBuf);

            byteBuf = null;
            return true;

            
         }
         catch (Exception)
         {
         }
         // Reached only when the copy threw, since every successful path has already returned.
         return false;
      }

      /// <summary>
      /// Returns a new 256-byte copy of the whole record in the layout Load accepts. It is null
      /// when no record is attached or copying fails.
      /// </summary>
      public byte[] Save()
      {
         if ((GCD_ENGINEStru*)m_native == null)
         {
            return null;
         }
         byte[] retBuf = null;
         try
         {
            int iSize = 256;
            sbyte* byteBuf = (sbyte*)Module1.NewArray((uint)iSize);
            if (byteBuf == null)
            {
               return null;
            }

            Module1.memcpy(byteBuf, (GCD_ENGINEStru*)m_native, (uint) iSize);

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
      private readonly GcdEnginePointer m_native;

      /// <summary>
      /// Creates a new zeroed 256-byte record, owned by this object and freed on dispose.
      /// </summary>
      public unsafe GCDEngine()
      {
         m_native = new GcdEnginePointer();
         m_native.op_Assign((GCD_ENGINEStru*)Module1.@new((uint)sizeof(GCD_ENGINEStru)));
      }

      public void ReleaseEngineResources()
      {

      }

      /// <summary>
      /// The finally block frees the record even if ReleaseEngineResources throws. With b false,
      /// nothing is done here, and GcdEnginePointer's own finalizer frees the record instead.
      /// </summary>
      protected virtual void Dispose(bool b)
      {
         if (b)
         {
            try
            {
               ReleaseEngineResources();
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
