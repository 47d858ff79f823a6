/*
 * Exposes a native data-checking object to managed callers, offering checks and repairs for point,
 * line and area feature classes. Each boolean method follows the same path: it returns false if
 * the native pointer is null, turns each managed wrapper argument into a native pointer through
 * its Handle (a null wrapper becomes a null pointer), calls the matching Module1.DataCheck_
 * function, and reports true only when that function returns a value above zero. Most check and
 * "Get" methods create a fresh result collection before the call, and its handle is handed to the
 * native side to receive results. Strings and the tolerance list are copied into unmanaged buffers
 * that are freed after the native call returns. Disposal deletes the native object once and nulls
 * the pointer, so later calls to the guarded methods return false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    public partial class DataCheck : IDisposable
    {
        /// <summary>
        /// Native object that every call forwards to. ReleaseNative deletes it and sets it back to
        /// null. The "m_native == null" guards in the methods below depend on that reset to turn
        /// calls on a disposed wrapper into a plain false result.
        /// </summary>
        private unsafe CGDataCheck* m_native;

        /// <summary>
        /// Cleanup path used when Dispose is called with disposing set to true. It does nothing
        /// beyond releasing the native object, so both Dispose branches currently end in the same
        /// work.
        /// </summary>
        private void Destroy()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Reads the field into a local, deletes the native object only when it is non-null, and
        /// then clears the field. A second call, such as a repeated Dispose, therefore finds null
        /// and skips the delete instead of deleting the same object twice.
        /// </summary>
        unsafe private void ReleaseNative()
        {
            CGDataCheck* native = m_native;

            if (native != null)
            {
                Module1.DeleteDataCheck(native, 1);
            }

            // The field is cleared even when it was already null, so the wrapper always ends this
            // method without a native object, whichever state it was in before.
            m_native = null;
        }
        /// <summary>
        /// Passes tol to the native object unchanged. Unlike the distance and area arguments of
        /// CheckShortLine, CheckLineOcclusive, CheckMinReg and FixOcclusiveLine, a zero here is not
        /// replaced with a small positive value.
        /// </summary>
        unsafe public void SetTolerance(double tol)
        {
            Module1.DataCheck_SetTolerance(m_native, tol);
        }

        /// <summary>
        /// The flag is marshalled as a single byte (U1), matching the one-byte bool used by every
        /// other flag parameter in this class. It is forwarded to the native object with no other
        /// handling.
        /// </summary>
        unsafe public void EnableShowProgress([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            Module1.DataCheck_EnableShowProgress(m_native, bShow);
        }

        /// <summary>
        /// Works on one feature class, filtered by whereClause, and passes the two numeric limits
        /// and the two type codes to the native call unchanged. It differs from the other methods
        /// because it has no null check on m_native before the call. The where clause is converted
        /// to a narrow unmanaged string, which must stay alive for the whole native call and is
        /// freed only afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool EliminatePolygon(SFeatureCls pSFcls, int nEliminateType, int nType, double dMaxArea, double dThinRegRadius, string whereClause)
        {
            CSFeatureCls* pSF;
            int r = 0;
            // The conversion comes before the call because the native side takes an sbyte buffer,
            // not a managed string. Its result may be null, and that null is passed on to the
            // native function as it is.
            sbyte* pwhereClause = Module1.ManagedString2UnmanagedStringA(whereClause);
            pSF = (pSFcls == null ? null : (CSFeatureCls*)pSFcls.Handle.ToPointer());
            r = Module1.DataCheck_EliminatePolygon(m_native, pSF, nEliminateType, nType, dMaxArea, dThinRegRadius, pwhereClause);
            // Only a non-null buffer is handed to FreeUnmanaged. When the conversion gave null,
            // nothing was allocated here, and the method goes straight to the result mapping.
            if (pwhereClause != null)
            {
                Module1.FreeUnmanaged(pwhereClause);
                pwhereClause = null;
            }

            // Any positive native result counts as success. For example, r = 1 or r = 7 gives
            // true, while r = 0 or r = -1 gives false. Every boolean method below uses this same
            // mapping.
            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Checks points in the class, limited to partIDList, and collects the repeated IDs. isDel
        /// is passed through as a one-byte flag, and what it does is decided on the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckOverlapPnt(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs repeatIDList, [MarshalAs(UnmanagedType.U1)] bool isDel)
        {
            // The out collection is created before the native-pointer guard. A caller that gets
            // false because the wrapper was disposed still receives an empty, non-null collection
            // rather than null.
            repeatIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            // The result collection's native handle is passed as an output argument, so whatever
            // the native check writes through it is what the caller sees in repeatIDList after the
            // method returns.
            ret = (repeatIDList == null ? null : (ObjectIdsNative*)repeatIDList.Handle.ToPointer());
            // A null partIDList reaches the native function as a null pointer. This wrapper adds
            // no meaning to it; any default, such as using the whole class, is up to the native
            // side.
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckOverlapPnt(m_native, pSFcls, idParts, ret, isDel);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same flow as CheckOverlapPnt, but calls the native line-overlap check. The out
        /// collection receives the repeated line IDs, and isDel is forwarded as a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckOverlapLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs repeatIDList, [MarshalAs(UnmanagedType.U1)] bool isDel)
        {
            repeatIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (repeatIDList == null ? null : (ObjectIdsNative*)repeatIDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckOverlapLine(m_native, pSFcls, idParts, ret, isDel);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Same flow as CheckOverlapPnt, forwarding to the native repeated-dot check for lines,
        /// with the same always-created out collection and one-byte isDel flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckRepDotLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs repeatIDList, [MarshalAs(UnmanagedType.U1)] bool isDel)
        {
            repeatIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (repeatIDList == null ? null : (ObjectIdsNative*)repeatIDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckRepDotLine(m_native, pSFcls, idParts, ret, isDel);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Adds a length threshold to the usual check flow. The threshold is adjusted before it
        /// reaches the native call, and the out collection is still created before the guard, so it
        /// is never null here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckShortLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList, [MarshalAs(UnmanagedType.U1)] bool isDel, double dMaxLength)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            // Only an exact zero is replaced. Passing 0 sends 0.0000001 to the native call, while
            // 0.5 or a negative value such as -1 is passed unchanged. This keeps the native side
            // from ever receiving a zero limit through this method.
            if (dMaxLength == 0)
                dMaxLength = 0.0000001;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckShortLine(m_native, pSFcls, idParts, ret, isDel, dMaxLength);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Checks lines in the class, limited to partIDList, and returns the matching IDs in
        /// iDList. There is no delete flag and no numeric limit; the native call takes only the
        /// class, the parts and the result list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckMultLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckMultLine(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same four-argument flow as CheckMultLine, forwarding to the native dangle check. The out
        /// collection is created before the guard, so it is empty rather than null on early
        /// failure.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckDangleLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckDangleLine(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same four-argument flow as CheckMultLine, forwarding to the native self-cross check for
        /// lines, with the results written into the freshly created iDList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckSelfCrossLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckSelfCrossLine(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Like CheckShortLine, this method adds a distance limit. A dMaxdis of exactly 0 becomes
        /// 0.0000001 before the call, and any other value, including a negative one, is passed
        /// through as given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckLineOcclusive(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList, double dMaxdis)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            if (dMaxdis == 0)
                dMaxdis = 0.0000001;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckLineOcclusive(m_native, pSFcls, idParts, ret, dMaxdis);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Checks areas in the class, limited to partIDList, using the same four-argument pattern
        /// as the line checks above. The IDs that are found come back in iDList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckMultPolygon(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckMultPolygon(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Same four-argument flow as CheckMultPolygon, forwarding to the native overlap check for
        /// areas. The found IDs arrive in repIDList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckOverlapReg(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs repIDList)
        {
            repIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (repIDList == null ? null : (ObjectIdsNative*)repIDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckOverlapReg(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same four-argument flow as CheckMultPolygon, forwarding to the native self-cross check
        /// for areas.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckSelfCrossReg(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckSelfCrossReg(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Unlike the ID-based checks, this takes no part list and returns geometry. A new
        /// GeoPolygons is created, and its handle is passed as a CMultiPolygon pointer for the
        /// native gap check to write into.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckRegGap(SFeatureCls sFcls, out GeoPolygons multiPolygon)
        {
            // Created before the guard, like the ObjectIDs outputs, so a disposed wrapper still
            // returns an empty GeoPolygons rather than null.
            multiPolygon = new GeoPolygons();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            CMultiPolygon* pMulP;

            pMulP = (multiPolygon == null ? null : (CMultiPolygon*)multiPolygon.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckRegGap(m_native, pSFcls, pMulP);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Adds an area threshold and a delete flag to the usual check flow. The threshold gets the
        /// same zero handling as the length and distance limits elsewhere in this class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckMinReg(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList, [MarshalAs(UnmanagedType.U1)] bool isDel, double dMaxArea)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            // For example, dMaxArea = 0 is sent as 0.0000001, while dMaxArea = 25 is sent as 25.
            // Only an exact zero is changed.
            if (dMaxArea == 0)
                dMaxArea = 0.0000001;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckMinReg(m_native, pSFcls, idParts, ret, isDel, dMaxArea);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// nStyle is forwarded unchecked. Any range or meaning it has is decided on the native
        /// side, and this wrapper does not validate it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckIsInvalidReg(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckIsInvalidReg(m_native, pSFcls, idParts, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same shape as CheckIsInvalidReg: class, parts, out ID list, and an nStyle code passed
        /// straight to the native ring-relation check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckRingsRelation(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckRingsRelation(m_native, pSFcls, idParts, ret, nStyle);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Compares two feature classes rather than filtering one by part IDs. The point class goes
        /// first and the line class second in the native call. The order in which the two handles
        /// are converted does not matter; only their position in the call does.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckPntLineRelation(SFeatureCls sFclsPnt, SFeatureCls sFclsLine, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsPnt;
            CSFeatureCls* pSFclsLine;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsLine = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());
            pSFclsPnt = (sFclsPnt == null ? null : (CSFeatureCls*)sFclsPnt.Handle.ToPointer());

            int r = Module1.DataCheck_CheckPntLineRelation(m_native, pSFclsPnt, pSFclsLine, ret, nStyle);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Point/area check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckPntRegRelation(SFeatureCls sFclsPnt, SFeatureCls sFclsReg, out ObjectIDs iDList, int nStyle)
        {
            // As in the other relation checks, the result collection exists before the guard. With
            // a disposed wrapper, the caller gets false and an empty list.
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsPnt;
            CSFeatureCls* pSFclsReg;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsReg = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());
            pSFclsPnt = (sFclsPnt == null ? null : (CSFeatureCls*)sFclsPnt.Handle.ToPointer());

            int r = Module1.DataCheck_CheckPntRegRelation(m_native, pSFclsPnt, pSFclsReg, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// The argument order is the reverse of CheckPntLineRelation: line class first, then point
        /// class. The code is named nMode here but is forwarded exactly like nStyle. Swapping the
        /// two class arguments would give the native side each class in the other's role.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckLinePntRelation(SFeatureCls sFclsLine, SFeatureCls sFclsPnt, out ObjectIDs iDList, int nMode)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsLine;
            CSFeatureCls* pSFclsPnt;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsPnt = (sFclsPnt == null ? null : (CSFeatureCls*)sFclsPnt.Handle.ToPointer());
            pSFclsLine = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());

            int r = Module1.DataCheck_CheckLinePntRelation(m_native, pSFclsLine, pSFclsPnt, ret, nMode);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Compares a source line class (Sor) with a destination line class (Des). They are passed
        /// to the native call in that order, and nStyle is forwarded unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckLineLineRelation(SFeatureCls sFclsLineSor, SFeatureCls sFclsLineDes, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsLineSor;
            CSFeatureCls* pSFclsLineDes;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsLineDes = (sFclsLineDes == null ? null : (CSFeatureCls*)sFclsLineDes.Handle.ToPointer());
            pSFclsLineSor = (sFclsLineSor == null ? null : (CSFeatureCls*)sFclsLineSor.Handle.ToPointer());

            int r = Module1.DataCheck_CheckLineLineRelation(m_native, pSFclsLineSor, pSFclsLineDes, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Line class first and area class second in the native call. The pattern is the same as
        /// the other two-class relation checks, with nStyle forwarded as given.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckLineRegRelation(SFeatureCls sFclsLine, SFeatureCls sFclsReg, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsLine;
            CSFeatureCls* pSFclsReg;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsReg = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());
            pSFclsLine = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());

            int r = Module1.DataCheck_CheckLineRegRelation(m_native, pSFclsLine, pSFclsReg, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Area class first and point class second, which is the reverse of CheckPntRegRelation.
        /// The caller must keep this order, because the native function receives the two pointers
        /// by position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckRegPntRelation(SFeatureCls sFclsReg, SFeatureCls sFclsPnt, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsReg;
            CSFeatureCls* pSFclsPnt;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsPnt = (sFclsPnt == null ? null : (CSFeatureCls*)sFclsPnt.Handle.ToPointer());
            pSFclsReg = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());

            int r = Module1.DataCheck_CheckRegPntRelation(m_native, pSFclsReg, pSFclsPnt, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Area class first and line class second, the reverse of CheckLineRegRelation, with the
        /// usual out ID list and an unchanged nStyle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckRegLineRelation(SFeatureCls sFclsReg, SFeatureCls sFclsLine, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsReg;
            CSFeatureCls* pSFclsLine;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsLine = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());
            pSFclsReg = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());

            int r = Module1.DataCheck_CheckRegLineRelation(m_native, pSFclsReg, pSFclsLine, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Source and destination area classes are passed in that order, and nStyle is forwarded
        /// unchanged. The IDs that are found are written into the fresh iDList.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckRegRegRelation(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, out ObjectIDs iDList, int nStyle)
        {
            iDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsRegSor;
            CSFeatureCls* pSFclsRegDes;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsRegDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            pSFclsRegSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_CheckRegRegRelation(m_native, pSFclsRegSor, pSFclsRegDes, ret, nStyle);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// A repair method: it takes a caller-supplied ID list instead of producing one, and
        /// returns only whether the native call succeeded. The wrapper does not check where iDList
        /// came from or what it contains.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixOverPnt_Del(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixOverPnt_Del(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same shape as FixOverPnt_Del: one feature class and an input ID list, forwarded to the
        /// native repeated-dot repair for lines.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRepeatDotOnLine_DelPnt(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixRepeatDotOnLine_DelPnt(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Same shape as FixOverPnt_Del, forwarding the class and the line IDs to the native
        /// short-line repair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixShortLine_Del(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixShortLine_Del(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Both lists come from the caller. anyLineIDList is not an out parameter, so the caller
        /// must create it before the call if it wants to collect what the native function writes
        /// there. Passing null sends a null pointer instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixMultLine_Decom(SFeatureCls sFcls, ObjectIDs multLineIDList, ObjectIDs anyLineIDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;
            ObjectIdsNative* ret;

            ret = (anyLineIDList == null ? null : (ObjectIdsNative*)anyLineIDList.Handle.ToPointer());
            idList = (multLineIDList == null ? null : (ObjectIdsNative*)multLineIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixMultLine_Decom(m_native, pSFcls, idList, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Unlike FixMultLine_Decom, the collection that receives results is created here as an out
        /// parameter. The input list selfCrossIDList is passed by its handle, and the new list goes
        /// in as the native output argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixSelfCrossLine_Cut(SFeatureCls sFcls, ObjectIDs selfCrossIDList, out ObjectIDs retIDList)
        {
            retIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;
            ObjectIdsNative* ret;

            ret = (retIDList == null ? null : (ObjectIdsNative*)retIDList.Handle.ToPointer());
            idList = (selfCrossIDList == null ? null : (ObjectIdsNative*)selfCrossIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixSelfCrossLine_Cut(m_native, pSFcls, idList, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Needs a field name in addition to the usual class, input list and out list. The name is
        /// converted to an unmanaged narrow string before any pointer work. The out list is already
        /// created before either early return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixCrossLine_Cut(SFeatureCls sFcls, ObjectIDs crossIDList, string chFieldName, out ObjectIDs retIDList)
        {
            retIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            sbyte* cfieldName = Module1.ManagedString2UnmanagedStringA(chFieldName);

            // If the conversion gives null, the method returns false before the native call.
            // Nothing has been allocated at that point, so there is nothing to free.
            if (cfieldName == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;
            ObjectIdsNative* ret;

            ret = (retIDList == null ? null : (ObjectIdsNative*)retIDList.Handle.ToPointer());
            idList = (crossIDList == null ? null : (ObjectIdsNative*)crossIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixCrossLine_Cut(m_native, pSFcls, idList, cfieldName, ret);

            // The field-name buffer is freed only after the native call returns, because the
            // native function reads it during the call. It is freed whatever the value of r.
            Module1.FreeUnmanaged(cfieldName);
            cfieldName = null;

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Repairs the lines in iDList using a distance limit and a one-byte bAddPntOnHost flag. A
        /// zero dMaxdis is replaced just as in CheckLineOcclusive, so matching calls to the two
        /// methods send the same limit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixOcclusiveLine(SFeatureCls sFcls, ObjectIDs iDList, [MarshalAs(UnmanagedType.U1)] bool bAddPntOnHost, double dMaxdis)
        {
            if (m_native == null)
                return false;

            if (dMaxdis == 0)
                dMaxdis = 0.0000001;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixOcclusiveLine(m_native, pSFcls, idList, bAddPntOnHost, dMaxdis);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// The area counterpart of FixMultLine_Decom, except that the result list is created here
        /// as an out parameter. The caller does not need to pass one in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixMultPolygon_Decom(SFeatureCls sFcls, ObjectIDs multPolygonIDList, out ObjectIDs anyPolygonIDList)
        {
            anyPolygonIDList = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;
            ObjectIdsNative* ret;

            ret = (anyPolygonIDList == null ? null : (ObjectIdsNative*)anyPolygonIDList.Handle.ToPointer());
            idList = (multPolygonIDList == null ? null : (ObjectIdsNative*)multPolygonIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixMultPolygon_Decom(m_native, pSFcls, idList, ret);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Forwards one area class and the caller's ID list to the native merge repair, and returns
        /// only the success flag. No result list is produced.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixOverLapReg_Merge(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixOverLapReg_Merge(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Same inputs as FixOverLapReg_Merge, but calls the native MergeTo variant. Choosing
        /// between the two is left to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixOverLapReg_MergeTo(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixOverLapReg_MergeTo(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Like the other overlap repairs for areas, but it also collects an output list: iDRet is
        /// created here and filled through its handle by the native create repair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixOverLapReg_Create(SFeatureCls sFcls, ObjectIDs iDList, out ObjectIDs iDRet)
        {
            iDRet = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;
            ObjectIdsNative* ret;

            ret = (iDRet == null ? null : (ObjectIdsNative*)iDRet.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixOverLapReg_Create(m_native, pSFcls, idList, ret);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Forwards the input IDs and collects output IDs in iDListRet. The out list is created
        /// before the guard, so it is never null on return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegSelfError(SFeatureCls sFcls, ObjectIDs iDList, out ObjectIDs iDListRet)
        {
            iDListRet = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;
            ObjectIdsNative* ret;

            ret = (iDListRet == null ? null : (ObjectIdsNative*)iDListRet.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegSelfError(m_native, pSFcls, idList, ret);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Merges small areas using nType. Returns true only when the native result is above
        /// zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixMinReg_Merge(SFeatureCls sFcls, ObjectIDs iDList, int nType)
        {
            // nType is forwarded unchecked along with the class and the ID list. A disposed
            // wrapper returns false before any pointer conversion.
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixMinReg_Merge(m_native, pSFcls, idList, nType);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Takes only one feature class and the ID list, even though the matching relation check
        /// takes two classes. The native call receives just these two pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixPntLine_Del(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixPntLine_Del(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same single-class shape as FixPntLine_Del, forwarding to the native point-area repair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixPntReg_Del(SFeatureCls sFcls, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_FixPntReg_Del(m_native, pSFcls, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Passes the source and destination line classes in that order, the caller's ID list, and
        /// the one-byte cutSorLine flag. What the flag chooses is decided by the native cut.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixLineLine_NotOverLap_Cut(SFeatureCls sFclsLineSor, SFeatureCls sFclsLineDes, ObjectIDs iDList, [MarshalAs(UnmanagedType.U1)] bool cutSorLine)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* laryID;

            laryID = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsLineDes == null ? null : (CSFeatureCls*)sFclsLineDes.Handle.ToPointer());
            sFclsSor = (sFclsLineSor == null ? null : (CSFeatureCls*)sFclsLineSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixLineLine_NotOverLap_Cut(m_native, sFclsSor, sFclsDes, laryID, cutSorLine);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Takes a line class and a point class in that order, plus the input IDs. A fresh out list
        /// collects the IDs the native append step writes back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixLinePnt_AppendPnt(SFeatureCls sFclsLine, SFeatureCls sFclsPnt, ObjectIDs iDList, out ObjectIDs iDListPntRet)
        {
            iDListPntRet = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsL;
            CSFeatureCls* sFclsP;
            ObjectIdsNative* idList;
            ObjectIdsNative* idRet;

            idRet = (iDListPntRet == null ? null : (ObjectIdsNative*)iDListPntRet.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsP = (sFclsPnt == null ? null : (CSFeatureCls*)sFclsPnt.Handle.ToPointer());
            sFclsL = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());

            int r = Module1.DataCheck_FixLinePnt_AppendPnt(m_native, sFclsL, sFclsP, idList, idRet);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Returns geometry rather than IDs. A new GeoLines is created, and its handle is passed as
        /// a CMultiLine pointer together with the two line classes and the input IDs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetLineLine_NotOverLapInfo(SFeatureCls sFclsLineSor, SFeatureCls sFclsLineDes, ObjectIDs iDList, out GeoLines multLine)
        {
            multLine = new GeoLines();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsSor;
            CSFeatureCls* pSFclsDes;
            ObjectIdsNative* idList;
            CMultiLine* pMulLine;

            pMulLine = (multLine == null ? null : (CMultiLine*)multLine.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            pSFclsDes = (sFclsLineDes == null ? null : (CSFeatureCls*)sFclsLineDes.Handle.ToPointer());
            pSFclsSor = (sFclsLineSor == null ? null : (CSFeatureCls*)sFclsLineSor.Handle.ToPointer());

            int r = Module1.DataCheck_GetLineLine_NotOverLapInfo(m_native, pSFclsSor, pSFclsDes, idList, pMulLine);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Works on one source object picked by objIDSor (a 64-bit long) rather than on an ID list.
        /// The resulting lines come back in the freshly created multLine.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetLineLine_CoveredByInfo(SFeatureCls sFclsLineSor, SFeatureCls sFclsLineDes, long objIDSor, out GeoLines multLine)
        {
            multLine = new GeoLines();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsSor;
            CSFeatureCls* pSFclsDes;
            CMultiLine* pMulLine;

            pMulLine = (multLine == null ? null : (CMultiLine*)multLine.Handle.ToPointer());
            pSFclsDes = (sFclsLineDes == null ? null : (CSFeatureCls*)sFclsLineDes.Handle.ToPointer());
            pSFclsSor = (sFclsLineSor == null ? null : (CSFeatureCls*)sFclsLineSor.Handle.ToPointer());

            int r = Module1.DataCheck_GetLineLine_CoveredByInfo(m_native, pSFclsSor, pSFclsDes, objIDSor, pMulLine);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Only the line class and the ID list reach the native function; no second feature class
        /// is passed here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixLineReg_MustBeCoverby_Del(SFeatureCls sFclsLine, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsL;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsL = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());

            int r = Module1.DataCheck_FixLineReg_MustBeCoverby_Del(m_native, sFclsL, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Area class first and point class second, with an input ID list, a freshly created out
        /// list for the appended IDs, and an nType code that is forwarded unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegPnt_AppendPnt(SFeatureCls sFclsReg, SFeatureCls sFclsPnt, ObjectIDs iDList, out ObjectIDs iDListAppend, int nType)
        {
            iDListAppend = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsR;
            CSFeatureCls* sFclsP;
            ObjectIdsNative* idList;
            ObjectIdsNative* idApd;

            idApd = (iDListAppend == null ? null : (ObjectIdsNative*)iDListAppend.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsP = (sFclsPnt == null ? null : (CSFeatureCls*)sFclsPnt.Handle.ToPointer());
            sFclsR = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegPnt_AppendPnt(m_native, sFclsR, sFclsP, idList, idApd, nType);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Looks at one area object chosen by objID against the line class, and returns the native
        /// result as lines in a new GeoLines.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetRegLine_BoundCoveredByInfo(SFeatureCls sFclsReg, SFeatureCls sFclsLine, long objID, out GeoLines multLine)
        {
            multLine = new GeoLines();

            if (m_native == null)
                return false;

            CSFeatureCls* pSFclsReg;
            CSFeatureCls* pSFclsLine;
            CMultiLine* pMulLine;

            pMulLine = (multLine == null ? null : (CMultiLine*)multLine.Handle.ToPointer());
            pSFclsLine = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());
            pSFclsReg = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());

            int r = Module1.DataCheck_GetRegLine_BoundCoveredByInfo(m_native, pSFclsReg, pSFclsLine, objID, pMulLine);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Only the area class and the ID list are passed to the native delete.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegLine_BoundCoveredBy_Del(SFeatureCls sFclsReg, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsR;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsR = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegLine_BoundCoveredBy_Del(m_native, sFclsR, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Area class first and line class second, with an input ID list. The IDs that are appended
        /// come back in a newly created out list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegLine_BoundCoveredBy_AppendLine(SFeatureCls sFclsReg, SFeatureCls sFclsLine, ObjectIDs iDList, out ObjectIDs iDListAppend)
        {
            iDListAppend = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsR;
            CSFeatureCls* sFclsL;
            ObjectIdsNative* idList;
            ObjectIdsNative* idApd;

            idApd = (iDListAppend == null ? null : (ObjectIdsNative*)iDListAppend.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsL = (sFclsLine == null ? null : (CSFeatureCls*)sFclsLine.Handle.ToPointer());
            sFclsR = (sFclsReg == null ? null : (CSFeatureCls*)sFclsReg.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegLine_BoundCoveredBy_AppendLine(m_native, sFclsR, sFclsL, idList, idApd);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Source and destination area classes with an input ID list. The result is geometry,
        /// returned through a new GeoPolygons passed as a CMultiPolygon pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetRegReg_NotOverLapInfo(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList, out GeoPolygons multPolygon)
        {
            multPolygon = new GeoPolygons();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* idList;
            CMultiPolygon* pMulPolygon;

            pMulPolygon = (multPolygon == null ? null : (CMultiPolygon*)multPolygon.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_GetRegReg_NotOverLapInfo(m_native, sFclsSor, sFclsDes, idList, pMulPolygon);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Passes the source and destination area classes and the ID list, and returns only the
        /// success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegReg_NotOverLap_Del(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegReg_NotOverLap_Del(m_native, sFclsSor, sFclsDes, idList);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same inputs as FixRegReg_NotOverLap_Del plus the one-byte meregeToSor flag. The ID list
        /// handle is passed in the same position as an input list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegReg_NotOverLap_MergeTo(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList, [MarshalAs(UnmanagedType.U1)] bool meregeToSor)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegReg_NotOverLap_MergeTo(m_native, sFclsSor, sFclsDes, ret, meregeToSor);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Looks at one source object selected by objID and returns polygons in a new GeoPolygons,
        /// following the same pattern as GetRegLine_BoundCoveredByInfo.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetRegReg_CoverByEachOtherInfo(SFeatureCls sFclsRegSor, SFeatureCls sFclsDes, long objID, out GeoPolygons multPolygon)
        {
            multPolygon = new GeoPolygons();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* pSFclsDes;
            CMultiPolygon* pMulPolygon;

            pMulPolygon = (multPolygon == null ? null : (CMultiPolygon*)multPolygon.Handle.ToPointer());
            pSFclsDes = (sFclsDes == null ? null : (CSFeatureCls*)sFclsDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_GetRegReg_CoverByEachOtherInfo(m_native, sFclsSor, pSFclsDes, objID, pMulPolygon);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Source and destination area classes with input IDs. A fresh out list receives the IDs
        /// the native create step reports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegReg_CoverByEachOther_Create(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList, out ObjectIDs iDListAppend)
        {
            iDListAppend = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* idList;
            ObjectIdsNative* idApd;

            idApd = (iDListAppend == null ? null : (ObjectIdsNative*)iDListAppend.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegReg_CoverByEachOther_Create(m_native, sFclsSor, sFclsDes, idList, idApd);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Same inputs as FixRegReg_NotOverLap_Del, forwarding to the native cut variant, with no
        /// output list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegReg_CoverByEachOther_Cut(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* idList;

            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegReg_CoverByEachOther_Cut(m_native, sFclsSor, sFclsDes, idList);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Looks at one source object selected by objID against the destination class, and returns
        /// polygons through a new GeoPolygons.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetRegReg_MustCoveredBy(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, long objID, out GeoPolygons multPolygon)
        {
            multPolygon = new GeoPolygons();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            CMultiPolygon* pMulPolygon;

            pMulPolygon = (multPolygon == null ? null : (CMultiPolygon*)multPolygon.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_GetRegReg_MustCoveredBy(m_native, sFclsSor, sFclsDes, objID, pMulPolygon);

            return (r > 0 ? true : false);

        }

        /// <summary>
        /// Forwards both area classes and the ID list. The last native argument is fixed at 0 here,
        /// so callers of this wrapper cannot set it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegReg_MustCoveredBy_AppendReg(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList)
        {
            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* pIDList;

            pIDList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegReg_MustCoveredBy_AppendReg(m_native, sFclsSor, sFclsDes, pIDList, 0);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Source and destination area classes with input IDs. A newly created out list collects
        /// the appended IDs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool FixRegReg_MustCoveredBySingleReg(SFeatureCls sFclsRegSor, SFeatureCls sFclsRegDes, ObjectIDs iDList, out ObjectIDs iDListAppend)
        {
            iDListAppend = new ObjectIDs();

            if (m_native == null)
                return false;

            CSFeatureCls* sFclsSor;
            CSFeatureCls* sFclsDes;
            ObjectIdsNative* idList;
            ObjectIdsNative* idApd;

            idApd = (iDListAppend == null ? null : (ObjectIdsNative*)iDListAppend.Handle.ToPointer());
            idList = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            sFclsDes = (sFclsRegDes == null ? null : (CSFeatureCls*)sFclsRegDes.Handle.ToPointer());
            sFclsSor = (sFclsRegSor == null ? null : (CSFeatureCls*)sFclsRegSor.Handle.ToPointer());

            int r = Module1.DataCheck_FixRegReg_MustCoveredBySingleReg(m_native, sFclsSor, sFclsDes, idList, idApd);

            return (r > 0 ? true : false);

        }
        /// <summary>
        /// Unlike the earlier check methods, this one creates its out list only after the guard. A
        /// disposed wrapper hands back a null iDList, so callers must check for null before using
        /// it on a false result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckCrossLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            if (m_native == null)
            {
                iDList = null;
                return false;
            }
            iDList = new ObjectIDs();

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckCrossLine(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Converts the two definition strings and copies the tolerance list into unmanaged memory,
        /// then makes one native call with both classes, the parts, three type codes and the
        /// tolerances. All three buffers are freed afterwards. dToleranceArray must not be null,
        /// because its Count is read without a check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckGraAttCoe(SFeatureCls checkVcls, string def, ObjectIDs iDPartList, SFeatureCls mapVcls, string mapDef, int mapType, int cohType, int sitType,
            List<double> dToleranceArray, int lToleranceLen, out ObjectIDs rtnOIDS)
        {
            sbyte* pcDef;
            int i;
            double* pdToleranceArray;
            sbyte* pcMapDef;

            rtnOIDS = new ObjectIDs();

            if (m_native == null)
                return false;

            pcDef = Module1.ManagedString2UnmanagedStringA(def);
            if (pcDef == null)
                return false;

            // If the second string cannot be converted, the first buffer is freed before returning
            // false. This way an early exit leaves no buffer from this method allocated.
            pcMapDef = Module1.ManagedString2UnmanagedStringA(mapDef);
            if (pcMapDef == null)
            {
                Module1.FreeUnmanaged(pcDef);
                pcDef = null;
                return false;
            }

            // The buffer size is Count times eight bytes. For example, a list of {0.5, 1.0, 2.0}
            // asks for 24 bytes, and the loop copies the three values in order.
            pdToleranceArray = (double*)Module1.AllocUnmanaged((uint)dToleranceArray.Count * sizeof(double));
            for (i = 0; i < dToleranceArray.Count; i++)
                pdToleranceArray[i] = dToleranceArray[i];

            CSFeatureCls* checkClass;
            ObjectIdsNative* idParts;
            CSFeatureCls* refVClass;
            ObjectIdsNative* pRtn;

            pRtn = (rtnOIDS == null ? null : (ObjectIdsNative*)rtnOIDS.Handle.ToPointer());
            refVClass = (mapVcls == null ? null : (CSFeatureCls*)mapVcls.Handle.ToPointer());
            idParts = (iDPartList == null ? null : (ObjectIdsNative*)iDPartList.Handle.ToPointer());
            checkClass = (checkVcls == null ? null : (CSFeatureCls*)checkVcls.Handle.ToPointer());

            // lToleranceLen is forwarded as the caller gave it and is not taken from the list. The
            // caller must keep it consistent with dToleranceArray.Count, because the native side
            // receives only the pointer and this length.
            int r = Module1.DataCheck_CheckGraAttCoe(m_native, checkClass, pcDef, idParts, refVClass, pcMapDef, mapType, cohType, sitType, pdToleranceArray, lToleranceLen, pRtn);

            // All three buffers are released after the call whatever its result. The native side
            // therefore must not keep these pointers beyond the call.
            Module1.FreeUnmanaged(pcDef);
            pcDef = null;
            Module1.FreeUnmanaged(pcMapDef);
            pcMapDef = null;
            Module1.FreeUnmanaged(pdToleranceArray);
            pdToleranceArray = null;

            return (r > 0 ? true : false);


        }

        /// <summary>
        /// Returns null if the native object is gone, if name is null or empty, or if the
        /// GetProperty overload with an out value reports failure. A null result therefore cannot
        /// be told apart from a property whose value is null.
        /// </summary>
        unsafe public object GetProperty(string name)
        {

            object value = null;

            if (m_native == null || string.IsNullOrEmpty(name))
                return null;


            if (!GetProperty(name, out value))
                return null;

            return value;


        }
        /// <summary>
        /// Like CheckCrossLine, the out list stays null when the native object is missing.
        /// Otherwise a fresh list is created and passed as the native output argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckPartOverlapLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs repeatIDList)
        {
            if (m_native == null)
            {
                repeatIDList = null;
                return false;
            }

            repeatIDList = new ObjectIDs();
            if (repeatIDList == null)
                return false;

            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (repeatIDList == null ? null : (ObjectIdsNative*)repeatIDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckPartOverlapLine(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same guard-then-create order as CheckCrossLine, so iDList is null on a disposed wrapper.
        /// Otherwise it is forwarded to the native self-overlap check for lines.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckSelfOverlapLine(SFeatureCls sFcls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            if (m_native == null)
            {
                iDList = null;
                return false;
            }
            iDList = new ObjectIDs();
            CSFeatureCls* pSFcls;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            pSFcls = (sFcls == null ? null : (CSFeatureCls*)sFcls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckSelfOverlapLine(m_native, pSFcls, idParts, ret);

            return (r > 0 ? true : false);
        }

        /// <summary>
        /// Same pattern as CheckSelfOverlapLine, with the class argument named origCls. The out
        /// list is null if the wrapper is disposed and new otherwise.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CheckDangleDotLine(SFeatureCls origCls, ObjectIDs partIDList, out ObjectIDs iDList)
        {
            if (m_native == null)
            {
                iDList = null;
                return false;
            }
            iDList = new ObjectIDs();
            CSFeatureCls* origClass;
            ObjectIdsNative* idParts;
            ObjectIdsNative* ret;

            ret = (iDList == null ? null : (ObjectIdsNative*)iDList.Handle.ToPointer());
            idParts = (partIDList == null ? null : (ObjectIdsNative*)partIDList.Handle.ToPointer());
            origClass = (origCls == null ? null : (CSFeatureCls*)origCls.Handle.ToPointer());

            int r = Module1.DataCheck_CheckDangleDotLine(m_native, origClass, idParts, ret);

            return (r > 0 ? true : false);
        }
        /// <summary>
        /// Both branches end up in ReleaseNative. The disposing branch goes through Destroy, and
        /// the other branch releases the native object directly.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Releases the native object through the disposing branch, then tells the garbage
        /// collector not to finalize this object, since nothing is left for a finalizer to free.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
