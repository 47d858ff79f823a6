/*
 * Wraps a native document object in a managed Document. Properties and methods cast the stored
 * native pointer to a document and forward to native functions on Module1. Strings are copied
 * across in both directions, and null or failure becomes an empty string, false, zero or null.
 * Construction attaches seven native callbacks to the listener, keeping each delegate alive
 * through a GCHandle, and connects the document's events block. Each managed event connects its
 * own native event code on the first subscriber and disconnects it when the last one leaves. The
 * callbacks then raise these events with this document as sender.
 */
using System;
using System.ComponentModel;

using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
    public partial class Document : DocumentItem
    {
        /// <summary>
        /// Owner object passed to the constructor, stored as given.
        /// </summary>
        private object m_parent;
        /// <summary>
        /// One GCHandle per callback delegate created in RegisterDocumentCallback. Each keeps its
        /// delegate reachable, so the function pointer handed to the listener stays valid after
        /// that method's locals go out of scope.
        /// </summary>
        private GCHandle m_hDelegateHandleCreateDoc;
        private GCHandle m_hDelegateHandleOpenedDoc;
        private GCHandle m_hDelegateHandleClosingDoc;
        private GCHandle m_hDelegateHandleClosedDoc;
        private GCHandle m_hDelegateHandleSavedDoc;
        private GCHandle m_hDelegateHandleSavedAsDoc;
        private GCHandle m_hDelegateHandleProperty;



        /// <summary>
        /// Signatures for the public events. Only ClosingDocumentHandle carries specific arguments,
        /// a ClosingDocumentEventArgs built from the native callback parameter.
        /// </summary>
        public delegate void CreatedDocumentHandle(object sender, EventArgs e);
        public delegate void OpenedDocumentHandle(object sender, EventArgs e);
        public delegate void ClosingDocumentHandle(object sender, ClosingDocumentEventArgs e);
        public delegate void ClosedDocumentHandle(object sender, EventArgs e);
        public delegate void SavedDocumentHandle(object sender, EventArgs e);
        public delegate void SavedAsDocumentHandle(object sender, EventArgs e);
        public delegate void PropertyChangedHandle(object sender, EventArgs e);

        /// <summary>
        /// Subscriber lists behind the custom events. Null means nobody is subscribed, and the add
        /// and remove accessors test exactly that state to decide when to connect or disconnect the
        /// native event code.
        /// </summary>
        private CreatedDocumentHandle m_CreatedDocument;
        private OpenedDocumentHandle m_OpenedDocument;
        private ClosingDocumentHandle m_ClosingDocument;
        private ClosedDocumentHandle m_ClosedDocument;

        private SavedDocumentHandle m_SavedDocument;
        private SavedAsDocumentHandle m_SavedAsDocumentEvent;
        private PropertyChangedHandle m_PropertyChangedEvent;

        /// <summary>
        /// If initialisation throws, bInitDone is still false, so the finally block runs
        /// base.Dispose(true) before the exception leaves the constructor. A null handle does not
        /// throw: Init returns false, bInitDone still becomes true, and the object keeps a null
        /// native pointer. Every member then returns its empty default.
        /// </summary>
        unsafe public Document(IntPtr handle, object parent)
        {
            bool bInitDone = false;
            try
            {
                Init_Document_Setter_Getter(handle, parent);
                bInitDone = true;
            }
            finally
            {
                if (!bInitDone)
                {
                    base.Dispose(true);
                }
            }

        }

        /// <summary>
        /// Order matters here. Handler fields are cleared, the pointer is checked, callbacks are
        /// attached to the listener, and the stop-message flag is set. Only then is the events
        /// block connected. The return value only reports whether the handle was non-null, and the
        /// constructor does not look at it.
        /// </summary>
        unsafe private bool Init_Document_Setter_Getter(IntPtr handle, object parent)
        {
            m_parent = parent;

            // Clearing the subscriber fields makes the first add on each event find null and
            // connect its native event code.
            m_CreatedDocument = null;
            m_OpenedDocument = null;
            m_ClosingDocument = null;
            m_ClosedDocument = null;

            m_SavedDocument = null;
            m_SavedAsDocumentEvent = null;
            m_PropertyChangedEvent = null;


            // The handle is taken as a document item here. The members below cast the same pointer
            // to CGDocument.
            m_native = (GDocumentItem*)handle.ToPointer();
            if (m_native == null)
            {
                return false;
            }
            // A null handle returns before this line, so m_isFree is only changed for a real
            // native object.
            m_isFree = false;


            // All seven callback function pointers are attached to m_listener before the events
            // block is connected below.
            RegisterDocumentCallback();

            // Every property, method and event accessor checks GListenerIsStopMsg and does nothing
            // unless this flag is still set.
            Module1.GListenerSetStopMsg(m_listener, true);

            // The events block is addressed 12 bytes into the native object, and every event
            // accessor uses the same offset. This connects the base document item code. The
            // per-event codes are connected one by one, when each event gets its first subscriber.
            Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)(m_listener), global::EventType.emEvtDocumentItem);

            return true;
        }

        /// <summary>
        /// Managed-dispose path. It runs the same cleanup that the non-disposing branch calls
        /// directly.
        /// </summary>
        private void Document_Dispose()
        {
            Init_Document_Setter_Getter_Dispose();
        }

        /// <summary>
        /// Both branches run Init_Document_Setter_Getter_Dispose; only the flag passed to the base
        /// differs. The try/finally makes base.Dispose run even if that cleanup throws.
        /// </summary>
        unsafe protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Document_Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    Init_Document_Setter_Getter_Dispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }



        /// <summary>
        /// Reads and writes the native title. The getter returns an empty string when there is no
        /// native pointer or listener, when the stop-message flag is cleared, or when the native
        /// title is null. Callers therefore cannot tell an empty title from an unavailable
        /// document. The setter ignores a null value and the same unavailable states without
        /// reporting anything.
        /// </summary>
        unsafe public string Title
        {
            get
            {

                string strRetValue;
                sbyte* pTitle = null;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        strRetValue = string.Empty;
                        return strRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }


                // The native characters are copied with new string(sbyte*), which reads up to the
                // terminating null byte. This getter does not free the returned pointer, unlike
                // the buffers the setters allocate.
                pTitle = Module1.Document_GetTitle(pDoc);
                if (pTitle == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }
                strRetValue = new string(pTitle);
                return strRetValue;
            }
            set
            {

                if ((m_native == null) || (value == null) || (m_listener == null))
                {
                    return;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        return;
                    }
                }

                CGDocument* pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    return;
                }


                sbyte* pTitle = null;
                // Converts the value to an unmanaged narrow string. An empty string is not
                // filtered out and is passed on. If conversion yields null, the title stays
                // unchanged.
                pTitle = Module1.ManagedString2UnmanagedStringA(value);
                if (pTitle == null)
                {
                    return;
                }
                // The buffer is released only after Document_SetTitle returns, so it exists for
                // the duration of the native call and no longer.
                Module1.Document_SetTitle(pDoc, pTitle);
                Module1.ExplicitReleaseObject((void*)pTitle);
                return;
            }
        }

        /// <summary>
        /// Same pattern as Title, applied to the native subject: an empty string for any
        /// unavailable state or null native result, and a null value ignored on set.
        /// </summary>
        unsafe public string Subject
        {
            get
            {

                string strRetValue;
                sbyte* pSubject = null;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        strRetValue = string.Empty;
                        return strRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }


                // The native subject pointer is only read here, copied into a managed string, and
                // not freed.
                pSubject = Module1.Document_GetSubject(pDoc);
                if (pSubject == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }
                strRetValue = new string(pSubject);
                return strRetValue;
            }
            set
            {

                if ((m_native == null) || (value == null) || (m_listener == null))
                {
                    return;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        return;
                    }
                }

                CGDocument* pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    return;
                }


                sbyte* pSubject = null;
                // The converted buffer is freed right after Document_SetSubject. A null conversion
                // result returns with nothing changed.
                pSubject = Module1.ManagedString2UnmanagedStringA(value);
                if (pSubject == null)
                {
                    return;
                }
                Module1.Document_SetSubject(pDoc, pSubject);
                Module1.ExplicitReleaseObject((void*)pSubject);
                return;
            }
        }

        /// <summary>
        /// Same pattern as Title, applied to the native author: an empty string when unavailable,
        /// and a null value ignored on set.
        /// </summary>
        unsafe public string Author
        {
            get
            {

                string strRetValue;
                sbyte* pAuthor = null;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        strRetValue = string.Empty;
                        return strRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }


                // A null native author gives an empty string rather than null.
                pAuthor = Module1.Document_GetAuthor(pDoc);
                if (pAuthor == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }
                strRetValue = new string(pAuthor);
                return strRetValue;
            }
            set
            {

                if ((m_native == null) || (value == null) || (m_listener == null))
                {
                    return;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        return;
                    }
                }

                CGDocument* pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    return;
                }


                sbyte* pAuthor = null;
                // Conversion, native set, then release, in that order. Releasing before the set
                // would hand freed memory to Document_SetAuthor.
                pAuthor = Module1.ManagedString2UnmanagedStringA(value);
                if (pAuthor == null)
                {
                    return;
                }
                Module1.Document_SetAuthor(pDoc, pAuthor);
                Module1.ExplicitReleaseObject((void*)pAuthor);
                return;
            }
        }

        /// <summary>
        /// Same pattern as Title, applied to the native category. Returns an empty string when
        /// unavailable; set ignores null.
        /// </summary>
        unsafe public string Category
        {
            get
            {

                string strRetValue;
                sbyte* pCategroy = null;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        strRetValue = string.Empty;
                        return strRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }


                // A null native category gives an empty string, so the getter never returns null.
                pCategroy = Module1.Document_GetCategory(pDoc);
                if (pCategroy == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }
                strRetValue = new string(pCategroy);
                return strRetValue;
            }
            set
            {

                if ((m_native == null) || (value == null) || (m_listener == null))
                {
                    return;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        return;
                    }
                }

                CGDocument* pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    return;
                }


                sbyte* pCategory = null;
                // The unmanaged copy lives only across Document_SetCategory and is released
                // straight after it.
                pCategory = Module1.ManagedString2UnmanagedStringA(value);
                if (pCategory == null)
                {
                    return;
                }
                Module1.Document_SetCategory(pDoc, pCategory);
                Module1.ExplicitReleaseObject((void*)pCategory);
                return;
            }
        }

        /// <summary>
        /// Same pattern as Title, applied to the native keywords string, handled as one opaque
        /// string with no splitting or joining here.
        /// </summary>
        unsafe public string Keywords
        {
            get
            {

                string strRetValue;
                sbyte* pKeywords = null;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        strRetValue = string.Empty;
                        return strRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }


                // A null native keywords value gives an empty string.
                pKeywords = Module1.Document_GetKeywords(pDoc);
                if (pKeywords == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }
                strRetValue = new string(pKeywords);
                return strRetValue;
            }
            set
            {

                if ((m_native == null) || (value == null) || (m_listener == null))
                {
                    return;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        return;
                    }
                }

                CGDocument* pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    return;
                }


                sbyte* pKeywords = null;
                // The whole keywords string is passed as a single unmanaged buffer and freed after
                // Document_SetKeywords returns.
                pKeywords = Module1.ManagedString2UnmanagedStringA(value);
                if (pKeywords == null)
                {
                    return;
                }
                Module1.Document_SetKeywords(pDoc, pKeywords);
                Module1.ExplicitReleaseObject((void*)pKeywords);
                return;
            }
        }

        /// <summary>
        /// Same pattern as Title, applied to the native comments string. Returns an empty string
        /// when unavailable; set ignores null.
        /// </summary>
        unsafe public string Comments
        {
            get
            {

                string strRetValue;
                sbyte* pComments = null;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        strRetValue = string.Empty;
                        return strRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }


                // A null native comments value gives an empty string.
                pComments = Module1.Document_GetComments(pDoc);
                if (pComments == null)
                {
                    strRetValue = string.Empty;
                    return strRetValue;
                }
                strRetValue = new string(pComments);
                return strRetValue;
            }
            set
            {

                if ((m_native == null) || (value == null) || (m_listener == null))
                {
                    return;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        return;
                    }
                }

                CGDocument* pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    return;
                }


                sbyte* pComments = null;
                // Conversion failure returns without calling Document_SetComments. Otherwise the
                // buffer is freed after the call.
                pComments = Module1.ManagedString2UnmanagedStringA(value);
                if (pComments == null)
                {
                    return;
                }
                Module1.Document_SetComments(pDoc, pComments);
                Module1.ExplicitReleaseObject((void*)pComments);
                return;
            }
        }


        /// <summary>
        /// Returns the native new-document flag. False also comes back when the wrapper is
        /// unavailable, so false alone does not separate an existing document from an unusable
        /// wrapper.
        /// </summary>
        unsafe public bool IsNew
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {

                bool bRetValue;
                CGDocument* pDoc = null;
                if ((m_native == null) || (m_listener == null))
                {
                    bRetValue = false;
                    return bRetValue;
                }

                if (!Module1.GListenerIsStopMsg(m_listener))
                {
                    {
                        bRetValue = false;
                        return bRetValue;
                    }
                }

                pDoc = (CGDocument*)m_native;
                if (pDoc == null)
                {
                    bRetValue = false;
                    return bRetValue;
                }


                bRetValue = Module1.Document_IsNew(pDoc);
                return bRetValue;
            }
        }
        /// <summary>
        /// Always Document, whatever the native state, even when the native pointer is null.
        /// </summary>
        unsafe public override DocItemType DocItemType
        {
            get
            {

                DocItemType emRetValue = RalteTec.GeoMap.DocItemType.Document;


                return emRetValue;
            }
        }

        /// <summary>
        /// Forwards to Document_New and returns its integer result unchanged. An unavailable
        /// wrapper also returns 0, so a native result of 0 looks the same as that case.
        /// </summary>
        unsafe public int New()
        {

            int iRes;
            CGDocument* pDoc = null;
            int iRetValue = 0;
            if ((m_native == null) || (m_listener == null))
            {
                iRes = 0;
                return iRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    iRes = 0;
                    return iRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                iRes = 0;
                return iRes;
            }


            iRetValue = Module1.Document_New(pDoc);
            iRes = iRetValue;
            return iRes;
        }

        /// <summary>
        /// A null or empty path returns 0 without touching native code. Otherwise the path is
        /// converted to an unmanaged string and passed to Document_Open, and that raw integer
        /// result is returned.
        /// </summary>
        unsafe public int Open(string filePath)
        {

            int iRes;
            sbyte* filePre = null;
            CGDocument* pDoc = null;
            int iRetValue = 0;
            if ((m_native == null) || (string.IsNullOrEmpty(filePath)) || (m_listener == null))
            {
                iRes = 0;
                return iRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    iRes = 0;
                    return iRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                iRes = 0;
                return iRes;
            }


            filePre = Module1.ManagedString2UnmanagedStringA(filePath);
            if (filePre == null)
            {
                iRes = 0;
                return iRes;
            }
            // The result is captured before the path buffer is released, so the native call always
            // sees a live string.
            int Result = Module1.Document_Open(pDoc, filePre);
            Module1.ExplicitReleaseObject((void*)filePre);
            iRetValue = Result;
            iRes = iRetValue;
            return iRes;
        }

        /// <summary>
        /// Passes the save flag to Document_Close and maps its integer result to bool. Any result
        /// above zero gives true, while 0 or a negative value gives false. For example, 1 gives
        /// true and -1 gives false. Unavailable states also give false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool Close([MarshalAs(UnmanagedType.U1)] bool save)
        {

            bool bRes;
            CGDocument* pDoc = null;
            if ((m_native == null) || (m_listener == null))
            {
                bRes = false;
                return bRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    bRes = false;
                    return bRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                bRes = false;
                return bRes;
            }

            int iResult = Module1.Document_Close(pDoc, save);
            if (iResult <= 0)
            {
                bRes = false;
                return bRes;
            }
            bRes = true;
            return bRes;
        }

        /// <summary>
        /// Same result mapping as Close: Document_Save returning 3 gives true, returning 0 gives
        /// false. An unavailable wrapper returns false before any native call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool Save()
        {

            bool bRes;
            CGDocument* pDoc = null;
            if ((m_native == null) || (m_listener == null))
            {
                bRes = false;
                return bRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    bRes = false;
                    return bRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                bRes = false;
                return bRes;
            }


            int iResult = Module1.Document_Save(pDoc);
            if (iResult <= 0)
            {
                bRes = false;
                return bRes;
            }

            bRes = true;
            return bRes;
        }

        /// <summary>
        /// A null or empty path returns false at once. Otherwise the path is converted, passed to
        /// Document_SaveAs, released, and the result mapped as result &gt; 0. For example, 1 gives
        /// true and 0 or -2 give false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool SaveAs(string filePath)
        {

            bool bRes;
            CGDocument* pDoc = null;
            sbyte* pFilePath = null;
            if ((m_native == null) || (string.IsNullOrEmpty(filePath)) || (m_listener == null))
            {
                bRes = false;
                return bRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    bRes = false;
                    return bRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                bRes = false;
                return bRes;
            }


            pFilePath = Module1.ManagedString2UnmanagedStringA(filePath);
            if (pFilePath == null)
            {
                bRes = false;
                return bRes;
            }
            int result = Module1.Document_SaveAs(pDoc, pFilePath);
            Module1.ExplicitReleaseObject((void*)pFilePath);
            bRes = result > 0;
            return bRes;
        }

        /// <summary>
        /// Returns the native file path as a managed string. Any unavailable state or a null native
        /// path gives an empty string, never null.
        /// </summary>
        unsafe public string GetFilePath()
        {

            string strRes;
            CGDocument* pDoc = null;
            sbyte* pFilePath = null;
            if ((m_native == null) || (m_listener == null))
            {
                strRes = string.Empty;
                return strRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    strRes = string.Empty;
                    return strRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                strRes = string.Empty;
                return strRes;
            }


            pFilePath = Module1.Document_GetFilePath(pDoc);
            if (pFilePath == null)
            {
                strRes = string.Empty;
                return strRes;
            }
            String Result = new string(pFilePath);
            strRes = Result;
            return strRes;
        }

        /// <summary>
        /// Returns the native version string, or an empty string when the wrapper is unavailable or
        /// the native value is null.
        /// </summary>
        unsafe public string GetVersion()
        {

            string strRes;
            CGDocument* pDoc = null;
            sbyte* pVersion = null;
            if ((m_native == null) || (m_listener == null))
            {
                strRes = string.Empty;
                return strRes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    strRes = string.Empty;
                    return strRes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                strRes = string.Empty;
                return strRes;
            }


            pVersion = Module1.Document_GetVersion(pDoc);
            if (pVersion == null)
            {
                strRes = string.Empty;
                return strRes;
            }
            String Result = new string(pVersion);
            strRes = Result;
            return strRes;
        }

        /// <summary>
        /// Each call builds a new Maps wrapper around the native maps pointer, with this document
        /// as parent. Null comes back when the document is unavailable or Document_GetMaps returns
        /// null, so callers must test for null.
        /// </summary>
        unsafe public Maps GetMaps()
        {

            Maps retMaps;
            CGDocument* pDoc = null;
            CGMaps* pMaps = null;
            if ((m_native == null) || (m_listener == null))
            {
                retMaps = null;
                return retMaps;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    retMaps = null;
                    return retMaps;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                retMaps = null;
                return retMaps;
            }
            pMaps = Module1.Document_GetMaps(pDoc);
            if (pMaps == null)
            {
                retMaps = null;
                return retMaps;
            }
            {

                retMaps = new Maps(new IntPtr(pMaps), this);
            }
            return retMaps;
        }

        unsafe public RalteTec.Scene3D.Scenes GetScenes()
        {

            RalteTec.Scene3D.Scenes retScenes;
            CGDocument* pDoc = null;
            CGScenes* pScenes = null;
            if ((m_native == null) || (m_listener == null))
            {
                retScenes = null;
                return retScenes;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    retScenes = null;
                    return retScenes;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                retScenes = null;
                return retScenes;
            }
            pScenes = Module1.Document_GetScenes(pDoc);
            if (pScenes == null)
            {
                retScenes = null;
                return retScenes;
            }
            {

                // Unlike Maps and Layout, the scenes wrapper is created without a parent argument.
                retScenes = new RalteTec.Scene3D.Scenes(new IntPtr(pScenes));
            }
            return retScenes;
        }

        /// <summary>
        /// Each call returns a new Layout wrapper with this document as parent, or null when
        /// unavailable or when the native layout pointer is null.
        /// </summary>
        unsafe public Layout GetLayout()
        {

            Layout retLayout;
            CGDocument* pDoc = null;
            CGLayout* pLayout = null;
            if ((m_native == null) || (m_listener == null))
            {
                retLayout = null;
                return retLayout;
            }

            if (!Module1.GListenerIsStopMsg(m_listener))
            {
                {
                    retLayout = null;
                    return retLayout;
                }
            }

            pDoc = (CGDocument*)m_native;
            if (pDoc == null)
            {
                retLayout = null;
                return retLayout;
            }
            pLayout = Module1.Document_GetLayout(pDoc);
            if (pLayout == null)
            {
                retLayout = null;
                return retLayout;
            }
            {

                retLayout = new Layout(new IntPtr(pLayout), this);
            }
            return retLayout;
        }

        /// <summary>
        /// The native code emEvtDocumentItem + 7 is connected only when m_CreatedDocument is still
        /// null, meaning this is the first handler. It is disconnected once removal leaves the
        /// field null. Example: adding A connects; adding B changes nothing native; removing A
        /// leaves B, so no change; removing B disconnects. OnCreatedDocument was attached under the
        /// same code.
        /// </summary>
        unsafe public event CreatedDocumentHandle CreatedDocument
        {
            add
            {
                if ((m_CreatedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 7);
                }
                // Combine keeps duplicates. A handler added twice runs twice and needs two
                // removals before the native event is disconnected.
                m_CreatedDocument = (CreatedDocumentHandle)Delegate.Combine(m_CreatedDocument, value);

            }
            remove
            {
                m_CreatedDocument = (CreatedDocumentHandle)Delegate.Remove(m_CreatedDocument, value);
                // The emptiness test comes after Remove, so disconnection happens exactly when the
                // list has just become empty.
                if ((m_CreatedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 7);
                }

            }
        }

        /// <summary>
        /// Invokes every subscriber synchronously on the thread that called OnCreatedDocument. With
        /// no subscribers it does nothing.
        /// </summary>
        private void raise_CreatedDocument(object sender, EventArgs e)
        {
            if (m_CreatedDocument != null)
            {
                m_CreatedDocument(sender, e);
            }
        }

        /// <summary>
        /// Same first-add connect and last-remove disconnect scheme, here for code
        /// emEvtDocumentItem + 8, which pairs with OnOpenedDocument.
        /// </summary>
        unsafe public event OpenedDocumentHandle OpenedDocument
        {
            add
            {
                if ((m_OpenedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 8);
                }
                m_OpenedDocument = (OpenedDocumentHandle)Delegate.Combine(m_OpenedDocument, value);

            }
            remove
            {
                m_OpenedDocument = (OpenedDocumentHandle)Delegate.Remove(m_OpenedDocument, value);
                if ((m_OpenedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 8);
                }

            }
        }

        private void raise_OpenedDocument(object sender, EventArgs e)
        {
            if (m_OpenedDocument != null)
            {
                m_OpenedDocument(sender, e);
            }
        }

        /// <summary>
        /// Same connect and disconnect scheme for code emEvtDocumentItem + 9. Handlers receive
        /// ClosingDocumentEventArgs wrapping the native callback parameter.
        /// </summary>
        unsafe public event ClosingDocumentHandle ClosingDocument
        {
            add
            {
                if ((m_ClosingDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 9);
                }
                m_ClosingDocument = (ClosingDocumentHandle)Delegate.Combine(m_ClosingDocument, value);

            }
            remove
            {
                m_ClosingDocument = (ClosingDocumentHandle)Delegate.Remove(m_ClosingDocument, value);
                if ((m_ClosingDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 9);
                }

            }
        }

        private void raise_ClosingDocument(object sender, ClosingDocumentEventArgs e)
        {
            if (m_ClosingDocument != null)
            {
                m_ClosingDocument(sender, e);
            }
        }

        /// <summary>
        /// Same connect and disconnect scheme for code emEvtDocumentItem + 10, paired with
        /// OnClosedDocument.
        /// </summary>
        unsafe public event ClosedDocumentHandle ClosedDocument
        {
            add
            {
                if ((m_ClosedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 10);
                }
                m_ClosedDocument = (ClosedDocumentHandle)Delegate.Combine(m_ClosedDocument, value);

            }
            remove
            {
                m_ClosedDocument = (ClosedDocumentHandle)Delegate.Remove(m_ClosedDocument, value);
                if ((m_ClosedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 10);
                }

            }
        }

        private void raise_ClosedDocument(object sender, EventArgs e)
        {
            if (m_ClosedDocument != null)
            {
                m_ClosedDocument(sender, e);
            }
        }

        /// <summary>
        /// Same connect and disconnect scheme for code emEvtDocumentItem + 11, paired with
        /// OnSavedDocument.
        /// </summary>
        unsafe public event SavedDocumentHandle SavedDocument
        {
            add
            {
                if ((m_SavedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 11);
                }
                m_SavedDocument = (SavedDocumentHandle)Delegate.Combine(m_SavedDocument, value);

            }
            remove
            {
                m_SavedDocument = (SavedDocumentHandle)Delegate.Remove(m_SavedDocument, value);
                if ((m_SavedDocument == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 11);
                }

            }
        }

        private void raise_SavedDocument(object sender, EventArgs e)
        {
            if (m_SavedDocument != null)
            {
                m_SavedDocument(sender, e);
            }
        }

        /// <summary>
        /// Same connect and disconnect scheme for code emEvtDocumentItem + 12, paired with
        /// OnSavedAsDocument.
        /// </summary>
        unsafe public event SavedAsDocumentHandle SavedAsDocumentEvent
        {
            add
            {
                if ((m_SavedAsDocumentEvent == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 12);
                }
                m_SavedAsDocumentEvent = (SavedAsDocumentHandle)Delegate.Combine(m_SavedAsDocumentEvent, value);

            }
            remove
            {
                m_SavedAsDocumentEvent = (SavedAsDocumentHandle)Delegate.Remove(m_SavedAsDocumentEvent, value);
                if ((m_SavedAsDocumentEvent == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem + 12);
                }

            }
        }

        private void raise_SavedAsDocumentEvent(object sender, EventArgs e)
        {
            if (m_SavedAsDocumentEvent != null)
            {
                m_SavedAsDocumentEvent(sender, e);
            }
        }

        /// <summary>
        /// Same connect and disconnect scheme, but this code lies below the base value:
        /// emEvtDocumentItem - 16. The property callback is attached under that same code.
        /// </summary>
        unsafe public event PropertyChangedHandle PropertyChangedEvent
        {
            add
            {
                if ((m_PropertyChangedEvent == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem - 16);
                }
                m_PropertyChangedEvent = (PropertyChangedHandle)Delegate.Combine(m_PropertyChangedEvent, value);

            }
            remove
            {
                m_PropertyChangedEvent = (PropertyChangedHandle)Delegate.Remove(m_PropertyChangedEvent, value);
                if ((m_PropertyChangedEvent == null) && (m_listener != null) && (Module1.GListenerIsStopMsg(m_listener)))
                {
                    Module1.GeoEventsDisConnect((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, global::EventType.emEvtDocumentItem - 16);
                }

            }
        }

        private void raise_PropertyChangedEvent(object sender, EventArgs e)
        {
            if (m_PropertyChangedEvent != null)
            {
                m_PropertyChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// Handles each of the seven document callbacks in turn. It wraps the handler method in an
        /// EventHandle delegate and allocates a GCHandle so the delegate is not collected. It then
        /// takes an unmanaged function pointer for the delegate and attaches it to the listener
        /// under the matching event code. Attachment is skipped when m_listener is null, but the
        /// handles are still allocated. The method always returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe private bool RegisterDocumentCallback()
        {

            bool bRes;
            IntPtr intPtrHandle = IntPtr.Zero;

            EventHandle m_delCreateDocEvent = null;
            EventHandle m_delOpenedDocEvent = null;
            EventHandle m_delClosingDocEvent = null;
            EventHandle m_delClosedDocEvent = null;
            EventHandle m_delSavedDocEvent = null;
            EventHandle m_delSavedAsDocEvent = null;
            EventHandle m_delPropertyEvent = null;
            m_delCreateDocEvent = null;
            m_delOpenedDocEvent = null;
            m_delClosingDocEvent = null;
            m_delClosedDocEvent = null;
            m_delSavedDocEvent = null;
            m_delSavedAsDocEvent = null;
            m_delPropertyEvent = null; m_delCreateDocEvent = new EventHandle(OnCreatedDocument);
            if (m_delCreateDocEvent != null)
            {
                // A normal, unpinned handle is enough. The pointer from
                // GetFunctionPointerForDelegate stays valid for as long as the delegate itself is
                // alive.
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delCreateDocEvent);
                m_hDelegateHandleCreateDoc = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delCreateDocEvent);
                if (m_listener != null)
                {
                    // The event code must match the one the CreatedDocument accessor connects;
                    // otherwise the native event would reach no callback.
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem + 7);
                }
            }

            m_delOpenedDocEvent = new EventHandle(OnOpenedDocument);
            if (m_delOpenedDocEvent != null)
            {
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delOpenedDocEvent);
                m_hDelegateHandleOpenedDoc = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delOpenedDocEvent);
                if (m_listener != null)
                {
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem + 8);
                }
            }

            m_delClosingDocEvent = new EventHandle(OnClosingDocument);
            if (m_delClosingDocEvent != null)
            {
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delClosingDocEvent);
                m_hDelegateHandleClosingDoc = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delClosingDocEvent);
                if (m_listener != null)
                {
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem + 9);
                }
            }

            m_delClosedDocEvent = new EventHandle(OnClosedDocument);
            if (m_delClosedDocEvent != null)
            {
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delClosedDocEvent);
                m_hDelegateHandleClosedDoc = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delClosedDocEvent);
                if (m_listener != null)
                {
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem + 10);
                }
            }

            m_delSavedDocEvent = new EventHandle(OnSavedDocument);
            if (m_delSavedDocEvent != null)
            {
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delSavedDocEvent);
                m_hDelegateHandleSavedDoc = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delSavedDocEvent);
                if (m_listener != null)
                {
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem + 11);
                }
            }

            m_delSavedAsDocEvent = new EventHandle(OnSavedAsDocument);
            if (m_delSavedAsDocEvent != null)
            {
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delSavedAsDocEvent);
                m_hDelegateHandleSavedAsDoc = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delSavedAsDocEvent);
                if (m_listener != null)
                {
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem + 12);
                }
            }

            m_delPropertyEvent = new EventHandle(OnPropertyChanged);
            if (m_delPropertyEvent != null)
            {
                GCHandle hDelegateHandle = GCHandle.Alloc(m_delPropertyEvent);
                m_hDelegateHandleProperty = hDelegateHandle;
                intPtrHandle = Marshal.GetFunctionPointerForDelegate(m_delPropertyEvent);
                if (m_listener != null)
                {
                    // Attached under the same emEvtDocumentItem - 16 code that
                    // PropertyChangedEvent connects.
                    Module1.GListenerAttachCallback(m_listener, intPtrHandle.ToPointer(), global::EventType.emEvtDocumentItem - 16);
                }
            }
            bRes = true;
            return bRes;
        }

        /// <summary>
        /// Native code calls this through the function pointer, passing its event parameter. A null
        /// parameter is dropped without raising anything. Otherwise the parameter is not used
        /// further, and subscribers get a plain EventArgs with this document as sender.
        /// </summary>
        unsafe private void OnCreatedDocument(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            raise_CreatedDocument(this, new EventArgs());
        }

        unsafe private void OnOpenedDocument(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            raise_OpenedDocument(this, new EventArgs());
        }

        /// <summary>
        /// Unlike the other callbacks, the native parameter is passed on as an IntPtr inside
        /// ClosingDocumentEventArgs, so closing handlers receive it.
        /// </summary>
        unsafe private void OnClosingDocument(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr lpHandelM = new IntPtr(lParam);
            raise_ClosingDocument(this, new ClosingDocumentEventArgs(lpHandelM));
        }

        unsafe private void OnClosedDocument(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            raise_ClosedDocument(this, new EventArgs());
        }

        unsafe private void OnSavedDocument(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            raise_SavedDocument(this, new EventArgs());
        }

        unsafe private void OnSavedAsDocument(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            raise_SavedAsDocumentEvent(this, new EventArgs());
        }

        /// <summary>
        /// A null parameter raises nothing. Any other value raises PropertyChangedEvent with empty
        /// EventArgs, and which property changed is not reported.
        /// </summary>
        unsafe private void OnPropertyChanged(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            raise_PropertyChangedEvent(this, new EventArgs());
        }


    }
}
