/*
 * Helpers that work on native structures by reading and writing fields at fixed byte offsets from
 * a base pointer. They cover a 320-byte record vector, growable counted buffers, COM interface
 * pointers, BSTR strings, VARIANTs and an HTTP client's settings and response fields. Two string
 * containers are also kept here, a case-insensitive map and a set, built as binary trees with a
 * head sentinel node. All state lives in caller-owned memory, so every offset here must agree with
 * each other helper that touches the same structure. A tree must be set up by its head initialiser
 * before any lookup, iterator or erase uses it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ATL;
using std;
using HttpSupport;
using RalteTec.GeoDataBase;
using RalteTec.GeoMap;
using RalteTec.GeoObjects;
internal partial class Module1
{
	/// <summary>
	/// Frees a record vector described by three pointers: first at offset 4, last used at 8, end of
	/// storage at 12. The destroy call covers only the used range from first to last, while the
	/// deallocate call passes the full capacity in 320-byte records. For example, end minus first
	/// of 3200 bytes gives a count of 10.
	/// </summary>
	internal static unsafe void ReleaseRecords(RecordVector* pUnwindMap)
	{
		// A zero first pointer means nothing was ever allocated, so destroy and deallocate are
		// skipped. The three pointers are still zeroed below, which makes a second call harmless.
		if (*(int*)((byte*)(nint)pUnwindMap + 4) != 0)
		{
			DestroyRecordRange(pUnwindMap, *(int*)((byte*)(nint)pUnwindMap + 4), *(int*)((byte*)(nint)pUnwindMap + 8));
			DeallocateRecords((NativeZone*)pUnwindMap, *(int*)((byte*)(nint)pUnwindMap + 4), (uint)((*(int*)((byte*)(nint)pUnwindMap + 12) - *(int*)((byte*)(nint)pUnwindMap + 4)) / 320));
		}
		*(int*)((byte*)(nint)pUnwindMap + 4) = 0;
		*(int*)((byte*)(nint)pUnwindMap + 8) = 0;
		*(int*)((byte*)(nint)pUnwindMap + 12) = 0;
	}

	/// <summary>
	/// Hands the work to AssignRecordBlock and returns the target, so chained assignments get the
	/// left-hand object back.
	/// </summary>
	internal static unsafe Allocator* AssignAllocator(Allocator* _This, NativeZone* _Al)
	{
		AssignRecordBlock((NativeZone*)_This, _Al);
		return _This;
	}

	internal static unsafe NativeZone* Identity(NativeZone* _This) => _This;

	[SpecialName]
	internal static unsafe NativeZone* AssignRecordBlock([In][Out] NativeZone* _This, [In] NativeZone* other) => _This;

	internal static unsafe Handle* ResetHandle(Handle* _This)
	{
		ConstructLockState((LockState*)_This);
		Handle* result = _This;
		return result;
	}

	/// <summary>
	/// Runs the base initialiser first, then zeroes the 32-bit field at offset 4 so that it starts
	/// from a known value.
	/// </summary>
	internal static unsafe LockState* ClearLockState(LockState* _This)
	{
		InitLockBase((LockBase*)_This);
		*(int*)((byte*)(nint)_This + 4) = 0;
		return _This;
	}

	/// <summary>
	/// Compares two states of the same layout. The field at offset 0 must be non-zero and equal on
	/// both sides, otherwise the invalid-parameter handler runs. The result is true only when the
	/// fields at offset 4 match.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LockStatesEqual(LockState* _This, [In] LockState* _Right)
	{
		if ((*(int*)_This == 0 || *(int*)_This != *(int*)_Right) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		bool result = ((*(int*)((byte*)(nint)_This + 4) != *(int*)((byte*)(nint)_Right + 4)) ? false : true) != false;
		return result;
	}

	/// <summary>
	/// Reads the element count kept at offset 8 of a counted buffer.
	/// </summary>
	internal static unsafe int GetCount(CountedBuffer* _This)
	{
		int result = *(int*)((byte*)(nint)_This + 8);
		return result;
	}

	/// <summary>
	/// Appends one element to a buffer whose layout is: storage at offset 0, element size at 4,
	/// count at 8. It reserves count times size bytes, copies one element's worth of bytes from
	/// newElement, then bumps the count. The old count is returned as the new element's index. With
	/// count 3 and size 4, the reserve gets 12, the call returns 3 and the count becomes 4.
	/// </summary>
	internal static unsafe int AppendModel(ModelList* _This, GModelInfo* newElement)
	{
		int count = *(int*)((byte*)(nint)_This + 8);
		ReserveBuffer(*(int*)_This, count * *(int*)((byte*)(nint)_This + 4), 0u);
		CopyBytes(*(int*)_This, (void*)newElement, (uint)*(int*)((byte*)(nint)_This + 4));
		*(int*)((byte*)(nint)_This + 8) = count + 1;
		int result = count;
		return result;
	}

	/// <summary>
	/// Same steps as AppendModel but for a 32-bit value element. The element size is still read
	/// from the buffer, not taken from sizeof(uint).
	/// </summary>
	internal static unsafe int AppendValue(CountedBuffer* _This, uint* newElement)
	{
		int count = *(int*)((byte*)(nint)_This + 8);
		ReserveBuffer(*(int*)_This, count * *(int*)((byte*)(nint)_This + 4), 0u);
		CopyBytes(*(int*)_This, (void*)newElement, (uint)*(int*)((byte*)(nint)_This + 4));
		*(int*)((byte*)(nint)_This + 8) = count + 1;
		int result = count;
		return result;
	}

	/// <summary>
	/// Passes the raw interface pointer held in lp's first field to AssignComSlot, which does the
	/// slot assignment.
	/// </summary>
	[SpecialName]
	internal static unsafe ComPointerBase* CopyComPointer([In][Out] ComPointerBase* _This, ComPointerBase* lp)
	{
		AssignComSlot((ComSlot*)_This, *(int*)lp);
		return _This;
	}

	/// <summary>
	/// Attaches the interface pointer stored in lp's first field to this holder through
	/// AttachComHolder and SetComPointer.
	/// </summary>
	[SpecialName]
	internal static unsafe ComReference* AssignComReference([In][Out] ComReference* _This, ComReference* lp)
	{
		AttachComHolder((ComHolder*)_This, (IUnknown*)(*(int*)lp));
		return _This;
	}

	internal static unsafe void ReleaseComHolder(ComHolder* _This)
	{
		ReleaseComPointer((ComRelease*)_This);
	}

	/// <summary>
	/// Copy-assigns a BSTR. The copy is taken before the old string is freed, so assigning an
	/// object to itself still copies valid data.
	/// </summary>
	[SpecialName]
	internal static unsafe BstrWrapper* AssignBstr([In][Out] BstrWrapper* _This, [In] BstrWrapper* src)
	{
		char* copy = CopyBstrData(src);
		Marshal.FreeBSTR((nint)(*(int*)_This));
		*(int*)_This = (int)copy;
		// An empty result for a non-empty source means the copy failed, so the error is reported
		// by throwing rather than by leaving the target silently empty.
		if (!IsBstrEmpty(src) && IsBstrEmpty(_This))
		{
			ThrowHResult(-2147024882);
		}
		BstrWrapper* result = _This;
		return result;
	}

	/// <summary>
	/// Returns null for an empty source. Otherwise it allocates a new string of the same byte
	/// length, so embedded nulls are kept.
	/// </summary>
	internal static unsafe char* CopyBstrData([In] BstrWrapper* _This)
	{
		char* result = ((!IsBstrEmpty(_This)) ? SysAllocStringByteLen(*(int*)_This, SysStringByteLen(*(int*)_This)) : null);
		return result;
	}

	/// <summary>
	/// Empty means the stored pointer is zero. A zero-length string that was allocated counts as
	/// not empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBstrEmpty([In] BstrWrapper* _This)
	{
		bool result = ((*(int*)_This == 0) ? true : false) != false;
		return result;
	}

	/// <summary>
	/// Copies varSrc into this wrapper through SetVariant, which throws on failure.
	/// </summary>
	[SpecialName]
	internal static unsafe CComVariant* AssignVariant([In][Out] CComVariant* _This, [In] CComVariant* varSrc)
	{
		SetVariant(_This, (tagVARIANT*)varSrc);
		return _This;
	}

	internal static unsafe int CopyVariant([In][Out] CComVariant* _This, [In] tagVARIANT* pSrc)
	{
		int result = VariantCopy((tagVARIANT*)_This, pSrc);
		return result;
	}

	/// <summary>
	/// Copies a VARIANT through VariantCopy. On a negative HRESULT the target's leading short is
	/// set to 10 and the HRESULT is written at offset 8 before throwing. The target therefore holds
	/// the failure code instead of undefined contents.
	/// </summary>
	internal static unsafe void SetVariant([In][Out] CComVariant* _This, [In] tagVARIANT* pSrc)
	{
		int hr = CopyVariant(_This, pSrc);
		if (hr < 0)
		{
			*(short*)_This = 10;
			*(int*)((ulong)(nint)_This + 8uL) = hr;
			ThrowHResult(hr);
		}
	}

	/// <summary>
	/// Copies the single 64-bit value that makes up the span.
	/// </summary>
	[SpecialName]
	internal static unsafe CFileTimeSpan* AssignTimeSpan([In][Out] CFileTimeSpan* _This, [In] CFileTimeSpan* span)
	{
		*(long*)_This = *(long*)span;
		return _This;
	}

	internal static int _AfxInitManaged()
	{
		int result = 0;
		return result;
	}

	/// <summary>
	/// Resets only the base part at offset 20 of the target archive.
	/// </summary>
	[SpecialName]
	internal static unsafe CArchive* AssignArchive([In][Out] CArchive* _This, [In] CArchive* arSrc)
	{
		ResetArchiveBase((ArchiveBase*)((byte*)(nint)_This + 20));
		return _This;
	}

	[SpecialName]
	internal static unsafe CDumpContext* AssignDumpContext([In][Out] CDumpContext* _This, [In] CDumpContext* dcSrc)
	{
		return _This;
	}

	[SpecialName]
	internal static unsafe PointerHolder* AssignPointerHolder([In][Out] PointerHolder* _This, PointerHolder* cp)
	{
		AssignAct((ActHandle*)_This, (ActHandle*)cp);
		return _This;
	}

	internal static unsafe ComHolder* AttachComHolder(ComHolder* _This, IUnknown* lp)
	{
		SetComPointer((ComRelease*)_This, lp);
		return _This;
	}

	/// <summary>
	/// Copies the handle word, then adds a reference, so source and target each own one. ResetAct
	/// drops the reference again.
	/// </summary>
	[SpecialName]
	internal static unsafe ActHandle* AssignAct([In][Out] ActHandle* _This, [In] ActHandle* cp)
	{
		*(int*)_This = *(int*)cp;
		AddRefAct(_This);
		return _This;
	}

	[SpecialName]
	internal static unsafe NativeAdapter* AssignAdc([In][Out] NativeAdapter* _This, [In] NativeAdapter* _Right)
	{
		return _This;
	}

	internal static unsafe void ResetAct([In][Out] ActHandle* _This)
	{
		ReleaseAct(_This);
	}

	/// <summary>
	/// Case-insensitive ordering predicate: true only when CompareNoCase puts x before y. The map's
	/// lower-bound search uses it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LessNoCase([In] stringlessnocase* cmp, StringValue* x, StringValue* y)
	{
		bool result = ((CompareNoCase(x, y) < 0) ? true : false) != false;
		return result;
	}

	/// <summary>
	/// Converts one ASCII hex digit to its value, accepting both letter cases. Anything else gives
	/// -1, so callers must test for a negative result. For example, 'c' (99) gives 99 - 97 + 10 =
	/// 12.
	/// </summary>
	internal static sbyte HexDigitValue(sbyte ch)
	{
		if (ch >= 48 && ch <= 57)
		{
			return (sbyte)(ch - 48);
		}
		if (ch >= 97 && ch <= 102)
		{
			return (sbyte)(ch - 97 + 10);
		}
		if (ch >= 65 && ch <= 70)
		{
			return (sbyte)(ch - 65 + 10);
		}
		return -1;
	}

	internal static unsafe void ClearVzCollection([In][Out] VzCollection* _This)
	{
		ClearSet((StringSet*)_This);
	}

	/// <summary>
	/// Stores the text first, records the escape flag at offset 336, then parses. The parse
	/// therefore sees both the new string and the flag. The parse result is returned.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetUriFromString([In][Out] CUri* _This, StringValue* uri, [MarshalAs(UnmanagedType.U1)] [In] bool dontEscape)
	{
		AssignString((StringValue*)_This, uri);
		*(bool*)((byte*)(nint)_This + 336) = dontEscape;
		bool result = ParseUri(_This);
		return result;
	}

	/// <summary>
	/// Treats only space, carriage return, line feed and tab as whitespace; other control
	/// characters return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsWhitespace(sbyte ch)
	{
		return ch switch
		{
			32 => true, 
			13 => true, 
			10 => true, 
			9 => true, 
			_ => false, 
		};
	}

	/// <summary>
	/// A credential holds the user name at offset 0 and the password at offset 28; the set, get,
	/// clear and assign helpers below use this layout.
	/// </summary>
	internal static unsafe void SetUserName([In][Out] CCredential* _This, [In] StringValue* name)
	{
		AssignString((StringValue*)_This, name);
	}

	internal static unsafe void SetPassword([In][Out] CCredential* _This, [In] StringValue* pswd)
	{
		AssignString((StringValue*)((byte*)(nint)_This + 28), pswd);
	}

	internal static unsafe StringValue* GetUserName([In] CCredential* _This)
	{
		StringValue* result = (StringValue*)_This;
		return result;
	}

	internal static unsafe StringValue* GetPassword([In] CCredential* _This)
	{
		StringValue* result = (StringValue*)((byte*)(nint)_This + 28);
		return result;
	}

	internal static unsafe void ClearCredential([In][Out] CCredential* _This)
	{
		ClearString((StringValue*)_This);
		ClearString((StringValue*)((byte*)(nint)_This + 28));
	}

	/// <summary>
	/// Copies the user name and the password separately and returns the target so calls can be
	/// chained.
	/// </summary>
	internal static unsafe CCredential* AssignCredential([Out] CCredential* _This, [In] CCredential* _Right)
	{
		AssignString((StringValue*)_This, (StringValue*)_Right);
		AssignString((StringValue*)((byte*)(nint)_This + 28), (StringValue*)((byte*)(nint)_Right + 28));
		CCredential* result = _This;
		return result;
	}

	/// <summary>
	/// A proxy holds the address string at offset 0, the port at 28 and a credential at 32.
	/// </summary>
	internal static unsafe void SetProxyAddress([In][Out] CProxy* _This, [In] StringValue* address)
	{
		AssignString((StringValue*)_This, address);
	}

	/// <summary>
	/// The port is stored as given, with no range check.
	/// </summary>
	internal static unsafe void SetProxyPort([In][Out] CProxy* _This, int port)
	{
		*(int*)((byte*)(nint)_This + 28) = port;
	}

	internal static unsafe void SetProxyCredential([In][Out] CProxy* _This, [In] CCredential* credential)
	{
		AssignCredential((CCredential*)((byte*)(nint)_This + 32), credential);
	}

	internal static unsafe StringValue* GetProxyAddress([In] CProxy* _This)
	{
		StringValue* result = (StringValue*)_This;
		return result;
	}

	internal static unsafe int GetProxyPort([In] CProxy* _This)
	{
		int result = *(int*)((byte*)(nint)_This + 28);
		return result;
	}

	internal static unsafe CCredential* GetProxyCredential([In] CProxy* _This)
	{
		CCredential* result = (CCredential*)((byte*)(nint)_This + 32);
		return result;
	}

	/// <summary>
	/// Resets all three parts: address, port (to 0) and credential.
	/// </summary>
	internal static unsafe void ClearProxy([In][Out] CProxy* _This)
	{
		ClearString((StringValue*)_This);
		*(int*)((byte*)(nint)_This + 28) = 0;
		ClearCredential((CCredential*)((byte*)(nint)_This + 32));
	}

	internal static unsafe void ClearHeaders([In][Out] HeaderCollection* _This)
	{
		ClearMap((StringMap*)_This);
	}

	/// <summary>
	/// Keeps its own copy of the URL at offset 44 and parses that copy into the URI at offset 72.
	/// The parse result is dropped, so a URL that fails to parse is still stored.
	/// </summary>
	internal static unsafe void SetUrl([In][Out] CHttpClient* _This, StringValue* url, [MarshalAs(UnmanagedType.U1)] [In] bool donotEscape)
	{
		AssignString((StringValue*)((byte*)(nint)_This + 44), url);
		SetUriFromString((CUri*)((byte*)(nint)_This + 72), (StringValue*)((byte*)(nint)_This + 44), donotEscape);
	}

	internal static unsafe StringValue* GetUrl([In] CHttpClient* _This)
	{
		StringValue* result = (StringValue*)((byte*)(nint)_This + 44);
		return result;
	}

	/// <summary>
	/// The method string lives at offset 412 and is stored exactly as given.
	/// </summary>
	internal static unsafe void SetMethod([In][Out] CHttpClient* _This, StringValue* method)
	{
		AssignString((StringValue*)((byte*)(nint)_This + 412), method);
	}

	internal static unsafe StringValue* GetMethod([In] CHttpClient* _This)
	{
		StringValue* result = (StringValue*)((byte*)(nint)_This + 412);
		return result;
	}

	/// <summary>
	/// The timeout at offset 440 is stored exactly as given. Zero or negative values are not
	/// checked here.
	/// </summary>
	internal static unsafe void SetTimeout([In][Out] CHttpClient* _This, int timeout)
	{
		*(int*)((byte*)(nint)_This + 440) = timeout;
	}

	internal static unsafe int GetTimeout([In] CHttpClient* _This)
	{
		int result = *(int*)((byte*)(nint)_This + 440);
		return result;
	}

	/// <summary>
	/// The client credential lives at offset 532 and is copied field by field.
	/// </summary>
	internal static unsafe void SetClientCredential([In][Out] CHttpClient* _This, CCredential* cred)
	{
		AssignCredential((CCredential*)((byte*)(nint)_This + 532), cred);
	}

	internal static unsafe CCredential* GetClientCredential([In] CHttpClient* _This)
	{
		CCredential* result = (CCredential*)((byte*)(nint)_This + 532);
		return result;
	}

	internal static unsafe void ClearClientCredential([In][Out] CHttpClient* _This)
	{
		ClearCredential((CCredential*)((byte*)(nint)_This + 532));
	}

	/// <summary>
	/// Copies all of the proxy's settings into the client's proxy at offset 444.
	/// </summary>
	internal static unsafe void SetClientProxy([In][Out] CHttpClient* _This, [In] CProxy* proxy)
	{
		AssignProxy((CProxy*)((byte*)(nint)_This + 444), proxy);
	}

	/// <summary>
	/// Copies address, port and credential in turn. The target gets its own copies of both strings,
	/// so it does not depend on the source afterwards.
	/// </summary>
	internal static unsafe CProxy* AssignProxy([Out] CProxy* _This, [In] CProxy* _Right)
	{
		AssignString((StringValue*)_This, (StringValue*)_Right);
		*(int*)((byte*)(nint)_This + 28) = *(int*)((byte*)(nint)_Right + 28);
		AssignCredential((CCredential*)((byte*)(nint)_This + 32), (CCredential*)((byte*)(nint)_Right + 32));
		CProxy* result = _This;
		return result;
	}

	internal static unsafe CProxy* GetClientProxy([In] CHttpClient* _This)
	{
		CProxy* result = (CProxy*)((byte*)(nint)_This + 444);
		return result;
	}

	internal static unsafe void ClearClientProxy([In][Out] CHttpClient* _This)
	{
		ClearProxy((CProxy*)((byte*)(nint)_This + 444));
	}

	/// <summary>
	/// Headers live in a string map at offset 4. The value goes into the slot returned by
	/// GetHeaderValue for this name.
	/// </summary>
	internal static unsafe void AddHeader([In][Out] CHttpClient* _This, [In] StringValue* name, StringValue* value)
	{
		// When either the name or the value is empty, the call does nothing, so an empty value
		// cannot be used to clear a header.
		if (!IsStringEmpty(name) && !IsStringEmpty(value))
		{
			AssignString(GetHeaderValue((HeaderCollection*)((byte*)(nint)_This + 4), name), value);
		}
	}

	internal static unsafe HeaderCollection* GetHeaders([In] CHttpClient* _This)
	{
		HeaderCollection* result = (HeaderCollection*)((byte*)(nint)_This + 4);
		return result;
	}

	/// <summary>
	/// Removes the entry with this name from the header map at offset 4 by calling EraseKey.
	/// </summary>
	internal static unsafe void RemoveHeader([In][Out] CHttpClient* _This, [In] StringValue* name)
	{
		EraseKey((StringMap*)((byte*)(nint)_This + 4), name);
	}

	/// <summary>
	/// Keeps the caller's body pointer and length at offsets 588 and 592, not a copy of the bytes.
	/// The buffer must therefore stay valid for as long as the client may read it. The content type
	/// goes to offset 596.
	/// </summary>
	internal static unsafe void SetBody([In][Out] CHttpClient* _This, void* pData, int len, StringValue* type)
	{
		// A null pointer or zero length leaves any earlier body and type in place.
		if (pData != null && len != 0)
		{
			*(int*)((byte*)(nint)_This + 588) = (int)pData;
			*(int*)((byte*)(nint)_This + 592) = len;
			AssignString((StringValue*)((byte*)(nint)_This + 596), type);
		}
	}

	/// <summary>
	/// Response fields sit at fixed offsets: status 624, text 628, length 656 and body 660. These
	/// getters return those fields directly or return pointers into the client.
	/// </summary>
	internal static unsafe int GetResponseStatus([In] CHttpClient* _This)
	{
		int result = *(int*)((byte*)(nint)_This + 624);
		return result;
	}

	internal static unsafe StringValue* GetResponseText([In] CHttpClient* _This)
	{
		StringValue* result = (StringValue*)((byte*)(nint)_This + 628);
		return result;
	}

	internal static unsafe int GetResponseLength([In] CHttpClient* _This)
	{
		int result = *(int*)((byte*)(nint)_This + 656);
		return result;
	}

	internal static unsafe StringValue* GetResponseBody([In] CHttpClient* _This)
	{
		StringValue* result = (StringValue*)((byte*)(nint)_This + 660);
		return result;
	}

	/// <summary>
	/// Like LockStatesEqual, but a first field of -2 skips the validity check. Only the fields at
	/// offset 4 decide the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StampsEqual([Out] Stamp* _This, [In] Stamp* _Right)
	{
		if ((*(int*)_This != -2 && (*(int*)_This == 0 || *(int*)_This != *(int*)_Right)) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		bool result = ((*(int*)((byte*)(nint)_This + 4) != *(int*)((byte*)(nint)_Right + 4)) ? false : true) != false;
		return result;
	}

	/// <summary>
	/// Returns the negation of StampsEqual, so it goes through the same validity check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StampsDiffer([Out] Stamp* _This, [In] Stamp* _Right)
	{
		bool result = ((!StampsEqual(_This, _Right)) ? true : false) != false;
		return result;
	}

	internal static unsafe void ClearMap([In][Out] StringMap* _This)
	{
		EraseAllMapNodes(_This);
	}

	internal static unsafe StringMap.const_iterator* BeginMapConstIterator(StringMap* _This, StringMap.const_iterator* _Where)
	{
		InitMapConstIterator(_Where, *(StringMapTree._Node**)((byte*)(nint)_This + 4), _This);
		StringMap.const_iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Frees every node reachable from the root and then points root, leftmost and rightmost back
	/// at the head with a count of 0. The map is left empty but can still be used.
	/// </summary>
	internal static unsafe void ResetMap(StringMap* _This)
	{
		EraseSubtree(_This, *GetRootLink(_This));
		*GetRootLink(_This) = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		*(int*)((byte*)(nint)_This + 8) = 0;
		*GetLeftmostLink(_This) = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		*GetRightmostLink(_This) = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
	}

	internal static unsafe void ClearSet([In] StringSet* _This)
	{
		EraseAllSetNodes(_This);
	}

	/// <summary>
	/// Builds an iterator at the head node stored at offset 4, which acts as the set's end
	/// position.
	/// </summary>
	internal static unsafe StringSet.iterator* BeginSetIterator(StringSet* _This, StringSet.iterator* _Where)
	{
		InitSetIterator(_Where, *(StringSetTree._Node**)((byte*)(nint)_This + 4), _This);
		StringSet.iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Empty when the size field at offset 8 is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSetEmpty([In] StringSet* _This)
	{
		bool result = ((GetSetSize(_This) == 0) ? true : false) != false;
		return result;
	}

	internal static unsafe NodeValue* DereferenceSetIterator(StringSet.iterator* _Where)
	{
		NodeValue* result = DereferenceSetIteratorValue(_Where);
		return result;
	}

	/// <summary>
	/// Iterators of the same layout as LockState: the container at offset 0 must be non-null and
	/// shared by both, and equality is decided by the node pointer at offset 4.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetConstIteratorsEqual([In] StringSet.const_iterator* _This, StringSet.const_iterator* _Right)
	{
		if ((*(int*)_This == 0 || *(int*)_This != *(int*)_Right) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		bool result = ((*(int*)((byte*)(nint)_This + 4) != *(int*)((byte*)(nint)_Right + 4)) ? false : true) != false;
		return result;
	}

	internal static unsafe NodeValue* DereferenceMapConstIterator(StringMap.const_iterator* _Where)
	{
		NodeValue* result = DereferenceMapConstIteratorValue(_Where);
		return result;
	}

	/// <summary>
	/// Returns the negation of MapConstIteratorsNotEqual, which is true when the node pointers
	/// match. So this returns true when the two iterators point at different nodes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapConstIteratorsDiffer(StringMap.const_iterator* _This, StringMap.const_iterator* _Right)
	{
		bool result = ((!MapConstIteratorsNotEqual(_This, _Right)) ? true : false) != false;
		return result;
	}

	/// <summary>
	/// A node's key is the first member of its value, which starts at offset 12 of the node.
	/// </summary>
	internal static unsafe StringValue* GetNodeKey(StringMapTree._Node* _Pnode)
	{
		StringValue* result = GetKeyFromValue(GetNodeValuePtr(_Pnode));
		return result;
	}

	/// <summary>
	/// Points the new iterator at the head node, which is the map's end position.
	/// </summary>
	internal static unsafe StringMap.iterator* BeginMapIterator(StringMap* _This, StringMap.iterator* _Where)
	{
		InitMapIterator(_Where, *(StringMapTree._Node**)((byte*)(nint)_This + 4), _This);
		StringMap.iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Uses the lower bound, so the iterator can land on a larger key or on the head. The caller
	/// must check the key before treating the result as a match.
	/// </summary>
	internal static unsafe StringMap.iterator* FindMapIterator(StringMap* _This, StringMap.iterator* _Where, StringValue* _Keyval)
	{
		InitMapIterator(_Where, LowerBoundNode(_This, _Keyval), _This);
		StringMap.iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Const version of FindMapIterator, with the same lower-bound result.
	/// </summary>
	internal static unsafe StringMap.const_iterator* FindMapConstIterator(StringMap* _This, StringMap.const_iterator* _Where, StringValue* _Keyval)
	{
		InitMapConstIterator(_Where, LowerBoundNode(_This, _Keyval), _This);
		StringMap.const_iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Frees a subtree. It recurses into each right child and loops down left children, so the
	/// recursion depth follows right links only. A node whose byte at offset 69 is non-zero marks a
	/// sentinel and ends the walk.
	/// </summary>
	internal static unsafe void EraseSubtree([In][Out] StringMap* _This, StringMapTree._Node* _Rootnode)
	{
		while (true)
		{
			StringMapTree._Node* node = _Rootnode;
			if (*GetNodeColorPtr(node) != 0)
			{
				break;
			}
			EraseSubtree(_This, *GetNodeRightLink(node));
			// The left link has to be read before the node is destroyed and freed, because the
			// node's memory is no longer valid afterwards.
			_Rootnode = *GetNodeLeftLink(node);
			DestroyNode((NodeAllocator*)((byte*)(nint)_This + 1), node);
			DeallocateNode((NodeAllocator*)((byte*)(nint)_This + 1), node, 1u);
		}
	}

	/// <summary>
	/// The head node's left link gives the leftmost node.
	/// </summary>
	internal static unsafe StringMapTree._Node** GetLeftmostLink([In] StringMap* _This)
	{
		StringMapTree._Node** result = GetNodeLeftLink(*(StringMapTree._Node**)((byte*)(nint)_This + 4));
		return result;
	}

	/// <summary>
	/// The head node's right link gives the rightmost node.
	/// </summary>
	internal static unsafe StringMapTree._Node** GetRightmostLink([In] StringMap* _This)
	{
		StringMapTree._Node** result = GetNodeRightLink(*(StringMapTree._Node**)((byte*)(nint)_This + 4));
		return result;
	}

	/// <summary>
	/// The map's root is kept in the head node's parent link, at offset 4.
	/// </summary>
	internal static unsafe StringMapTree._Node** GetRootLink([In] StringMap* _This)
	{
		StringMapTree._Node** result = GetNodeParentLink(*(StringMapTree._Node**)((byte*)(nint)_This + 4));
		return result;
	}

	internal static unsafe NativeHandle* IdentityOf(NativeHandle* _This) => _This;

	internal static unsafe StringValue* GetSetNodeKey(StringSetTree._Node* _Pnode)
	{
		StringValue* result = GetSetKeyFromValue(GetSetNodeValuePtr(_Pnode));
		return result;
	}

	/// <summary>
	/// Reads the element count at offset 8.
	/// </summary>
	internal static unsafe uint GetSetSize([In] StringSet* _This)
	{
		uint result = (uint)*(int*)((byte*)(nint)_This + 8);
		return result;
	}

	internal static unsafe StringSet.iterator* FindSetIterator(StringSet* _This, StringSet.iterator* _Where, StringValue* _Keyval)
	{
		InitSetIterator(_Where, LowerBoundSetNode(_This, _Keyval), _This);
		StringSet.iterator* result = _Where;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyLess([Out] KeyComparer* _This, StringValue* _Left, StringValue* _Right)
	{
		bool result = StringLess(_Left, _Right);
		return result;
	}

	/// <summary>
	/// Sets up the const iterator part, which checks that the set pointer is not null.
	/// </summary>
	internal static unsafe StringSet.iterator* InitSetIterator([Out] StringSet.iterator* _This, StringSetTree._Node* _Pnode, StringSet* _Plist)
	{
		InitSetConstIterator((StringSet.const_iterator*)_This, _Pnode, _Plist);
		return _This;
	}

	internal static unsafe NodeValue* DereferenceSetIteratorValue(StringSet.iterator* _This)
	{
		NodeValue* result = DereferenceSetConstIterator((StringSet.const_iterator*)_This);
		return result;
	}

	internal static unsafe StringSetTree._Node* GetConstIteratorNode([In] StringSet.const_iterator* _This)
	{
		StringSetTree._Node* result = *(StringSetTree._Node**)((byte*)(nint)_This + 4);
		return result;
	}

	/// <summary>
	/// Writes the node at offset 4 before the null check on the container, then stores the
	/// container at offset 0. The equality helpers later require that container word to be
	/// non-null.
	/// </summary>
	internal static unsafe StringMap.const_iterator* InitMapConstIterator([Out] StringMap.const_iterator* _This, StringMapTree._Node* _Pnode, StringMap* _Plist)
	{
		InitIteratorBase((IteratorBase*)_This);
		*(StringMapTree._Node**)((byte*)(nint)_This + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(StringMap**)_This = _Plist;
		return _This;
	}

	/// <summary>
	/// Calls the invalid-parameter handler when the container at offset 0 is zero or differs
	/// between the two iterators. The result is true when the node pointers at offset 4 are equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapConstIteratorsNotEqual([In] StringMap.const_iterator* _This, [In] StringMap.const_iterator* _Right)
	{
		if ((*(int*)_This == 0 || *(int*)_This != *(int*)_Right) ? true : false)
		{
			_invalid_parameter_noinfo();
		}
		bool result = ((*(int*)((byte*)(nint)_This + 4) != *(int*)((byte*)(nint)_Right + 4)) ? false : true) != false;
		return result;
	}

	internal static unsafe StringMapTree._Node* GetMapConstIteratorNode([In] StringMap.const_iterator* _This)
	{
		StringMapTree._Node* result = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		return result;
	}

	internal static unsafe NodeValue* DereferenceMapIterator([In] StringMap.iterator* _This)
	{
		NodeValue* result = DereferenceMapConstIteratorValue((StringMap.const_iterator*)_This);
		return result;
	}

	internal static unsafe IteratorBase* InitIteratorBase(IteratorBase* _This)
	{
		ConstructIteratorBase((_Iterator_base*)_This);
		return _This;
	}

	/// <summary>
	/// The byte at offset 69 marks a sentinel: InitMapHead sets it to 1 on the head, and real nodes
	/// are expected to hold 0. Every tree walk here stops on a non-zero value.
	/// </summary>
	internal static unsafe sbyte* GetNodeColorPtr(StringMapTree._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)(nint)_Pnode + 69);
		return result;
	}

	/// <summary>
	/// Node links sit at the start of the node: left at 0, parent at 4, right at 8, followed by the
	/// value at 12.
	/// </summary>
	internal static unsafe StringMapTree._Node** GetNodeLeftLink(StringMapTree._Node* _Pnode)
	{
		StringMapTree._Node** result = (StringMapTree._Node**)_Pnode;
		return result;
	}

	internal static unsafe StringMapTree._Node** GetNodeParentLink(StringMapTree._Node* _Pnode)
	{
		StringMapTree._Node** result = (StringMapTree._Node**)((byte*)(nint)_Pnode + 4);
		return result;
	}

	internal static unsafe StringMapTree._Node** GetNodeRightLink(StringMapTree._Node* _Pnode)
	{
		StringMapTree._Node** result = (StringMapTree._Node**)((byte*)(nint)_Pnode + 8);
		return result;
	}

	internal static unsafe NodeValue* GetNodeValuePtr(StringMapTree._Node* _Pnode)
	{
		NodeValue* result = (NodeValue*)((byte*)(nint)_Pnode + 12);
		return result;
	}

	/// <summary>
	/// Starts at the leftmost node recorded in the head, which is the first entry in order.
	/// </summary>
	internal static unsafe StringMap.iterator* BeginMapIteratorFirst(StringMap* _This, StringMap.iterator* _Where)
	{
		InitMapIterator(_Where, *GetLeftmostLink(_This), _This);
		StringMap.iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Reads the node count at offset 8.
	/// </summary>
	internal static unsafe uint GetMapSize(StringMap* _This)
	{
		uint result = (uint)*(int*)((byte*)(nint)_This + 8);
		return result;
	}

	/// <summary>
	/// Unlike FindMapIterator, this uses FindNode.
	/// </summary>
	internal static unsafe StringMap.iterator* FindMapIteratorByKey(StringMap* _This, StringMap.iterator* _Where, StringValue* _Keyval)
	{
		InitMapIterator(_Where, FindNode(_This, _Keyval), _This);
		StringMap.iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Creates the head node, marks it as a sentinel, and points root, leftmost and rightmost at it
	/// with a count of 0. In an empty map the head therefore stands for both the root and the end
	/// position.
	/// </summary>
	internal static unsafe void InitMapHead([Out] StringMap* _This)
	{
		*(StringMapTree._Node**)((byte*)(nint)_This + 4) = AllocateHeadNode(_This);
		*GetNodeColorPtr(*(StringMapTree._Node**)((byte*)(nint)_This + 4)) = 1;
		*GetRootLink(_This) = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		*GetLeftmostLink(_This) = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		*GetRightmostLink(_This) = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		*(int*)((byte*)(nint)_This + 8) = 0;
	}

	/// <summary>
	/// Lower-bound search from the root using the case-insensitive order. With keys "a", "c", "e"
	/// and the key "B", the root "c" is not less, so bound becomes "c" and the search goes left.
	/// "a" is less, so it goes right into a sentinel and stops, returning "c". When every key is
	/// less, the head is returned.
	/// </summary>
	internal static unsafe StringMapTree._Node* LowerBoundNode([In] StringMap* _This, StringValue* _Keyval)
	{
		StringMapTree._Node* node = *GetRootLink(_This);
		StringMapTree._Node* bound = *(StringMapTree._Node**)((byte*)(nint)_This + 4);
		while (*GetNodeColorPtr(node) == 0)
		{
			// Keys smaller than the search key send the walk right without updating the bound.
			if (LessNoCase((stringlessnocase*)_This, GetNodeKey(node), _Keyval))
			{
				node = *GetNodeRightLink(node);
				continue;
			}
			bound = node;
			node = *GetNodeLeftLink(node);
		}
		StringMapTree._Node* result = bound;
		return result;
	}

	internal static unsafe StringValue* GetKeyFromValue([Out] NodeValue* _Val)
	{
		StringValue* result = (StringValue*)_Val;
		return result;
	}

	[SpecialName]
	internal static unsafe NativeHandle* AssignIdentity([In][Out] NativeHandle* _This, [In] NativeHandle* d)
	{
		return _This;
	}

	internal static unsafe void DeallocateNode([In][Out] NodeAllocator* _Al, StringMapTree._Node* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyNode([In][Out] NodeAllocator* _Al, [Out] StringMapTree._Node* _Ptr)
	{
		DestroyNodeValue(_Ptr);
	}

	internal static unsafe void DestroyNodePtr([In][Out] NodePtrAllocator* _Al, StringMapTree._Node** _Ptr)
	{
		DestroyNodeLink(_Ptr);
	}

	internal static unsafe sbyte* GetSetNodeColorPtr(StringSetTree._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)(nint)_Pnode + 69);
		return result;
	}

	internal static unsafe StringSetTree._Node** GetSetNodeLeftLink(StringSetTree._Node* _Pnode)
	{
		StringSetTree._Node** result = (StringSetTree._Node**)_Pnode;
		return result;
	}

	internal static unsafe StringSetTree._Node** GetSetNodeParentLink(StringSetTree._Node* _Pnode)
	{
		StringSetTree._Node** result = (StringSetTree._Node**)((byte*)(nint)_Pnode + 4);
		return result;
	}

	internal static unsafe StringSetTree._Node** GetSetNodeRightLink(StringSetTree._Node* _Pnode)
	{
		StringSetTree._Node** result = (StringSetTree._Node**)((byte*)(nint)_Pnode + 8);
		return result;
	}

	internal static unsafe NodeValue* GetSetNodeValuePtr(StringSetTree._Node* _Pnode)
	{
		NodeValue* result = (NodeValue*)((byte*)(nint)_Pnode + 12);
		return result;
	}

	internal static unsafe StringSet.iterator* BeginSetIteratorFirst(StringSet* _This, StringSet.iterator* _Where)
	{
		InitSetIterator(_Where, *GetSetLeftmostLink(_This), _This);
		StringSet.iterator* result = _Where;
		return result;
	}

	/// <summary>
	/// Sets up the set's head the same way as the map's: a sentinel byte, self-pointing links and a
	/// size of 0.
	/// </summary>
	internal static unsafe void InitSetHead([Out] StringSet* _This)
	{
		*(StringSetTree._Node**)((byte*)(nint)_This + 4) = AllocateSetHeadNode(_This);
		*GetSetNodeColorPtr(*(StringSetTree._Node**)((byte*)(nint)_This + 4)) = 1;
		*GetSetHeadParentLink(_This) = *(StringSetTree._Node**)((byte*)(nint)_This + 4);
		*GetSetLeftmostLink(_This) = *(StringSetTree._Node**)((byte*)(nint)_This + 4);
		*GetSetRootLink(_This) = *(StringSetTree._Node**)((byte*)(nint)_This + 4);
		*(int*)((byte*)(nint)_This + 8) = 0;
	}

	/// <summary>
	/// Lower-bound search with the ordinary ordering from KeyLess. It returns the first node whose
	/// key is not less than the search key, or the head when there is none.
	/// </summary>
	internal static unsafe StringSetTree._Node* LowerBoundSetNode([In] StringSet* _This, StringValue* _Keyval)
	{
		StringSetTree._Node* node = *GetSetHeadParentLink(_This);
		StringSetTree._Node* bound = *(StringSetTree._Node**)((byte*)(nint)_This + 4);
		while (*GetSetNodeColorPtr(node) == 0)
		{
			if (KeyLess((KeyComparer*)_This, GetSetNodeKey(node), _Keyval))
			{
				node = *GetSetNodeRightLink(node);
				continue;
			}
			bound = node;
			node = *GetSetNodeLeftLink(node);
		}
		StringSetTree._Node* result = bound;
		return result;
	}

	/// <summary>
	/// Returns the head's right link, at offset 8.
	/// </summary>
	internal static unsafe StringSetTree._Node** GetSetRootLink([In] StringSet* _This)
	{
		StringSetTree._Node** result = GetSetNodeRightLink(*(StringSetTree._Node**)((byte*)(nint)_This + 4));
		return result;
	}

	internal static unsafe StringValue* GetSetKeyFromValue(NodeValue* _Val)
	{
		StringValue* result = (StringValue*)_Val;
		return result;
	}

	internal static unsafe void DeallocateSetNode([In][Out] SetNodeAllocator* _Al, StringSetTree._Node* _Ptr, uint _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroySetNodePtr([In][Out] SetNodePtrAllocator* _Al, StringSetTree._Node** _Ptr)
	{
		DestroySetNodeLink(_Ptr);
	}

	internal static unsafe StringSet.iterator* InitSetIteratorDefault(StringSet.iterator* _This)
	{
		ResetSetConstIterator((StringSet.const_iterator*)_This);
		return _This;
	}

	internal static unsafe StringSet.iterator* IncrementSetIterator(StringSet.iterator* _This)
	{
		IncrementSetConstIterator((StringSet.const_iterator*)_This);
		return _This;
	}

	internal static unsafe StringSet.iterator* DecrementSetIterator(StringSet.iterator* _This)
	{
		DecrementSetConstIterator((StringSet.const_iterator*)_This);
		return _This;
	}

	/// <summary>
	/// Same order as the map version: the node is stored, the container pointer is checked, then
	/// the container is recorded at offset 0.
	/// </summary>
	internal static unsafe StringSet.const_iterator* InitSetConstIterator([Out] StringSet.const_iterator* _This, StringSetTree._Node* _Pnode, StringSet* _Plist)
	{
		InitIteratorBase((IteratorBase*)_This);
		*(StringSetTree._Node**)((byte*)(nint)_This + 4) = _Pnode;
		if (_Plist == null)
		{
			_invalid_parameter_noinfo();
		}
		*(StringSet**)_This = _Plist;
		return _This;
	}

	internal static unsafe StringMap.iterator* ResetMapIterator([Out] StringMap.iterator* _This)
	{
		ResetMapConstIterator((StringMap.const_iterator*)_This);
		return _This;
	}

	internal static unsafe StringMap.iterator* InitMapIterator([Out] StringMap.iterator* _This, StringMapTree._Node* _Pnode, [In] StringMap* _Plist)
	{
		InitMapConstIterator((StringMap.const_iterator*)_This, _Pnode, _Plist);
		return _This;
	}

	internal static unsafe StringMap.iterator* IncrementMapIterator(StringMap.iterator* _This)
	{
		IncrementMapConstIterator((StringMap.const_iterator*)_This);
		return _This;
	}

	internal static unsafe StringMap.iterator* DecrementMapIterator(StringMap.iterator* _This)
	{
		DecrementMapConstIterator((StringMap.const_iterator*)_This);
		return _This;
	}

	/// <summary>
	/// Reads the byte at offset 68, just before the sentinel byte at 69.
	/// </summary>
	internal static unsafe sbyte* GetNodeHeaderPtr(StringMapTree._Node* _Pnode)
	{
		sbyte* result = (sbyte*)((byte*)(nint)_Pnode + 68);
		return result;
	}

	internal static unsafe uint GetMapMaxSize(StringMap* _This)
	{
		uint result = GetHandleMaxSize((NativeHandle*)((byte*)(nint)_This + 3));
		return result;
	}

	/// <summary>
	/// Performs a left rotation around _Wherenode. Its right child becomes the parent of that
	/// subtree, and _Wherenode becomes that child's left child. The right child must be a real
	/// node, since its links are written.
	/// </summary>
	internal static unsafe void EraseNode([In][Out] StringMap* _This, [Out] StringMapTree._Node* _Wherenode)
	{
		// The pivot's left subtree moves across to become _Wherenode's right subtree, which keeps
		// the in-order sequence.
		StringMapTree._Node* pivot = *GetNodeRightLink(_Wherenode);
		*GetNodeRightLink(_Wherenode) = *GetNodeLeftLink(pivot);
		// A sentinel child is not re-parented, so the shared head's parent link is left untouched.
		if (*GetNodeColorPtr(*GetNodeLeftLink(pivot)) == 0)
		{
			*GetNodeParentLink(*GetNodeLeftLink(pivot)) = _Wherenode;
		}
		*GetNodeParentLink(pivot) = *GetNodeParentLink(_Wherenode);
		StringMapTree._Node** link = GetRootLink(_This);
		// When _Wherenode is the root, the root link stored in the head is updated. Otherwise the
		// parent's left or right link that pointed at _Wherenode is updated.
		if (_Wherenode != *GetRootLink(_This))
		{
			link = ((_Wherenode != *GetNodeLeftLink(*GetNodeParentLink(_Wherenode))) ? GetNodeRightLink(*GetNodeParentLink(_Wherenode)) : GetNodeLeftLink(*GetNodeParentLink(_Wherenode)));
		}
		*link = pivot;
		*GetNodeLeftLink(pivot) = _Wherenode;
		*GetNodeParentLink(_Wherenode) = pivot;
	}

	/// <summary>
	/// Follows right links until the right child is a sentinel and returns that node, which is the
	/// rightmost in the subtree. A node with no right child is returned unchanged.
	/// </summary>
	internal static unsafe StringMapTree._Node* MinimumNode(StringMapTree._Node* _Pnode)
	{
		while (*GetNodeColorPtr(*GetNodeRightLink(_Pnode)) == 0)
		{
			_Pnode = *GetNodeRightLink(_Pnode);
		}
		StringMapTree._Node* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Follows left links until the left child is a sentinel and returns the leftmost node of the
	/// subtree.
	/// </summary>
	internal static unsafe StringMapTree._Node* MaximumNode(StringMapTree._Node* _Pnode)
	{
		while (*GetNodeColorPtr(*GetNodeLeftLink(_Pnode)) == 0)
		{
			_Pnode = *GetNodeLeftLink(_Pnode);
		}
		StringMapTree._Node* result = _Pnode;
		return result;
	}
}
