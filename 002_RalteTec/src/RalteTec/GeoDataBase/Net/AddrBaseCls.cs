/*
 * Gives managed access to a native address base (CAddrBaseCls) kept in a geographic database. The
 * constructor borrows the database's native pointer into m_gdb and allocates the native address
 * base into m_native. Most operations then check that both pointers are set, pass managed strings
 * as ANSI copies that are freed after the call, forward to the native method and map its integer
 * result to bool. Description and name are read through Module1.dtt into a fresh AddrClsInfo keyed
 * by ClsID. Dispose releases m_native first and then m_gdb.
 */
using System;

namespace RalteTec.GeoDataBase.Net
{
   public unsafe class AddrBaseCls : IBasCls, IDisposable
   {
      /// <summary>
      /// Borrows the native database of gdb (it stays gdb's to free) and creates the native
      /// address base this object owns; a null gdb leaves the database pointer null.
      /// </summary>
      public AddrBaseCls(DataBase gdb)
      {
         m_gdb = new DataBaseHandle(gdb == null ? null : (CGDataBase*)gdb.Handle.ToPointer());
         m_gdb.SetFreeFlag(false);
         m_native = new NativeCAddrBasePtr();
         m_native.op_Assign((CAddrBaseCls*)Module1.@new((uint)sizeof(CAddrBaseCls)));
      }

      /// <summary>
      /// The ID of the open address base; 0 when no native object is attached.
      /// </summary>
      public virtual int ClsID
      {
         get
         {
            if ((CAddrBaseCls*)m_native == null)
            {
               return 0;
            }
            // Checks only m_native, so an ID is reported even when the constructor was given no
            // database.
            return ((CAddrBaseCls*)m_native)->GetClsID();
         }
      }

      /// <summary>
      /// The address base's description in its database, read by ClsID; null without a database
      /// or a native object.
      /// </summary>
      public virtual IXClsInfo ClsInfo
      {
         get
         {
            // Each read builds a new AddrClsInfo whose native buffer Module1.dtt fills for the
            // current ClsID, so every call returns a separate object.
            if ((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null)
            {
               return null;
            }
            AddrClsInfo info = new AddrClsInfo();
            Module1.dtt((CGDataBase*)m_gdb, ClsID, (AddressBase_InfoStru*)info.Handle.ToPointer());
            return info;
         }
      }
      
      public virtual DataBase GDataBase
      {
         get
         {
            
            DataBase tmpGdb = null;
            // The result is a new DataBase whose native object is assigned from the borrowed one,
            // not the wrapper held in m_gdb, so each call yields a separate instance.
            if ((CGDataBase*)m_gdb == null)
            {
               return null;
            }
            tmpGdb = new DataBase();
            if (tmpGdb == null)
            {
               return null;
            }
              
            IntPtr p1 = tmpGdb.Handle;
            ((CGDataBase*)p1.ToPointer())->Assign((CGDataBase*)m_gdb);
            return tmpGdb;
         }
      }

      public virtual IntPtr Handle
      {
         get
         {
            
            // IntPtr.Zero when no native address base is attached.
            IntPtr ptr = new IntPtr((void*)((CAddrBaseCls*)m_native));
            return ptr;
         }
      }
      
      public virtual XClsType ClsType
      {
         get
         {
            XClsType retCls = XClsType.AddrBase;
            return retCls;
         }
      }

      public virtual string URL
      {
         get
         {
            string retStr = string.Empty;
            return retStr;
         }
      }
      
      public virtual string ClsName
      {
         get
         {
            // The name comes from the description, so it is empty until an address base is open.
            IXClsInfo info = ClsInfo;
            return info == null ? string.Empty : info.Name;
         }
         set
         {
            // A missing database or native object, and null or empty names, are ignored without
            // any signal. The ANSI copy exists only for the duration of SetClsName.
            if((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native==null || string.IsNullOrEmpty(value))
            {
               return;
            }
            sbyte* pstr = Module1.ManagedString2UnmanagedStringA(value);
            if (pstr == null)
            {
               return;
            }

            ((CAddrBaseCls*)m_native)->SetClsName(pstr); 
            Module1.DeleteArray(pstr);
            pstr = null;
         }
      }

      public virtual bool HasOpen()
      {
         if((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null)
         {
            return false;
         }
         // The native side reports an open base as any nonzero value.
         if (((CAddrBaseCls*)m_native)->HasOpen() != 0)
         {

            return true;
         }

         return false;
      }

      public virtual bool Close()
      {
         if((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null)
         {
            return false;
         }
         // Any nonzero native result counts as a successful close.
         if (((CAddrBaseCls*)m_native)->Close() != 0)
         {

            return true;
         }

         return false;
      }

      public int DsID
      {
         get
         {
            int dsid = 0;
            return dsid;
         }
         set
         {

         }
      }

      public string AliasName
      {
         get
         {
            string aliasName = string.Empty;
            return aliasName;
         }
         set
         {

         }
      }

      public string ModelName
      {
         get
         {
            string modelName = string.Empty;
            return modelName;
         }
         set
         {

         }
      }

      public virtual bool Open(string url)
      {
         bool retFlag = false;

         return retFlag;
      }

      public virtual int Create(string url)
      {
         int retCode = 0; 
         
         return retCode;
      }

      public bool DeleteTbl(int tblID)
      {
         if ((CAddrBaseCls*)m_native == null || (CGDataBase*)m_gdb == null)
         {
            return false;
         }
         int nRet = ((CAddrBaseCls*)m_native)->DeleteTbl(tblID);
         // Only a positive native result counts as success, so 0 and negative codes both give
         // false.
         if (nRet > 0)
         {

            return true;
         }
         else
         {

            return false;
         }
      }

      public bool DelAddrRcd(int tblID, int rcdID)
      {
         if((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null)
         {
            return false;
         }
         int nRet =  ((CAddrBaseCls*)m_native)->DelAddrRcd(tblID, rcdID);
         if (nRet > 0)
         {

            return true;
         }
         else
         {

            return false;
         }
      }

      public bool SetParentRelation(int tblID, int rcdID, int tblIDPar, int rcdIDPar)
      {
         if((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null)
         {
            return false;
         }
         int nRet =  ((CAddrBaseCls*)m_native)->SetParentRelation(tblID, rcdID, tblIDPar, rcdIDPar);
         if (nRet > 0)
         {

            return true;
         }
         else
         {

            return false;
         }
      }

      public bool SetTblName(int tblID, string name)
      {
         // Unlike UpdateAliasName, an empty name passes this check, and only null is refused.
         if ((CAddrBaseCls*)m_native == null || (CGDataBase*)m_gdb == null || name == null)
         {
            return false;
         }
         sbyte* pstr = Module1.ManagedString2UnmanagedStringA(name);
         int nRet = ((CAddrBaseCls*)m_native)->SetTblName(tblID, pstr);
         // The ANSI copy is freed before the result is examined, so the native call must be done
         // with it by now.
         if (pstr != null)
         {
            Module1.DeleteArray(pstr);
            pstr = null;
         }

         if (nRet > 0)
         {

            return true;
         }
         else
         {

            return false;
         }
      }

      public bool DeleteAliasName(int rcdID)
      {
         if((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null)
         {
            return false;
         }
         int nRet =  ((CAddrBaseCls*)m_native)->DeleteAliasName(rcdID);
         if (nRet > 0)
         {

            return true;
         }
         else
         {

            return false;
         }
      }

      public bool UpdateAliasName(int rcdID, string newAliasName)
      {
         if ((CGDataBase*)m_gdb == null || (CAddrBaseCls*)m_native == null || string.IsNullOrEmpty(newAliasName))
         {
            return false;
         }
         sbyte* pstr = Module1.ManagedString2UnmanagedStringA(newAliasName);
         // A failed conversion returns false without reaching the native side.
         if (pstr == null)
         {
            return false;
         }
         int nRet = ((CAddrBaseCls*)m_native)->UpdateAliasName(rcdID, pstr);
         if (pstr != null)
         {
            Module1.DeleteArray(pstr);
            pstr = null;
         }

         if (nRet > 0)
         {

            return true;
         }
         else
         {

            return false;
         }
      }

      /// <summary>
      /// Non-owning handle to gdb's native database, set once in the constructor. It holds a null
      /// pointer when gdb was null, which makes most members return false or null.
      /// </summary>
      private readonly DataBaseHandle m_gdb;
      /// <summary>
      /// Handle to the native address base allocated in the constructor, which Dispose releases.
      /// </summary>
      private readonly NativeCAddrBasePtr m_native;
      public void ReleaseAddrBaseResources()
      {

      }

      protected virtual void Dispose(bool b)
      {
         // The nested finally blocks dispose m_native even if ReleaseAddrBaseResources throws, and
         // m_gdb even if m_native's Dispose throws. With b false, nothing is released here.
         if (b)
         {
            try
            {
               ReleaseAddrBaseResources();
            }
            finally
            {
               {
                  IDisposable tmpd = m_native;
                  try
                  {
                     tmpd.Dispose();
                  }
                  finally
                  {
                     IDisposable tmpd1 = m_gdb;
                     tmpd1.Dispose();
                  }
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
