internal partial class Module1
{
    /// <summary>
    /// Marks every field of the print dialog setting as unset by writing -1 into the three ints at
    /// offsets 0, 4 and 8 and the short at offset 12, then returns the same pointer so the call can
    /// be chained.
    /// </summary>
    internal static unsafe app_BasicDocument.XPrintDialogSetting* ResetPrintDialogSetting(app_BasicDocument.XPrintDialogSetting* b)
    {
        *(int*)b = -1;
        *(int*)((byte*)b + 4) = -1;
        *(int*)((byte*)b + 8) = -1;
        *(short*)((byte*)b + 12) = -1;
        return b;
    }

    internal static unsafe doc_DocDocument* GetDocument(app_BasicDocument* b)
    {
        // This accessor and the other document accessors that subtract 88 count their field
        // offsets from 88 bytes before b. So b must point 88 bytes into the document object, the
        // same position that GetRuntimeDocContainer hands out. Passing a pointer to the object's
        // start would read the wrong fields.
        return *((doc_DocDocument**)((byte*)b - 88 + 260));
    }

    internal static unsafe bool IsReportAvailable(app_BasicDocument* b)
    {
        return *((bool*)((byte*)b - 88 + 276));
    }

    internal static unsafe typ_String* GetTitle(app_BasicDocument* b)
    {
        // Returns the address of the embedded title string, not a copy, so writes through the
        // result change the document itself.
        return (typ_String*)((byte*)b - 88 + 164);
    }

    internal static unsafe typ_String* GetFilePath(app_BasicDocument* b)
    {
        return (typ_String*)((byte*)b - 88 + 192);
    }

    internal static unsafe doc_PrintSettings* GetPrintSettings(app_BasicDocument* b)
    {
        return *((doc_PrintSettings**)((byte*)b - 88 + 264));
    }

    internal static unsafe doc_PrintSettings* GetDefaultPrintSettings(app_BasicDocument* b)
    {
        return *((doc_PrintSettings**)((byte*)b - 88 + 268));
    }

    internal static unsafe bool IsReadOnly(app_BasicDocument* b)
    {
        return *((bool*)((byte*)b - 88 + 220));
    }

    internal static unsafe doc_CommandController* GetCommandController(app_BasicDocument* b)
    {
        return *((doc_CommandController**)((byte*)b - 88 + 256));
    }

    internal static unsafe void SetFilePath(app_BasicDocument* b, typ_String* Name)
    {
        // Writes through AssignString into the same embedded string that GetFilePath returns, so
        // both use offset 192 from the rebased pointer.
        AssignString((typ_String*)((byte*)b - 88 + 192), Name);
    }

    internal static unsafe void SetReportAvailable(app_BasicDocument* b, bool bReportAvailable)
    {
        *((bool*)((byte*)b - 88 + 276)) = bReportAvailable;
    }

    internal static unsafe bool IsDirty(prs_PersistentStore* b)
    {
        // The dirty flag is the byte at offset 4 of the store. A zero byte reads as false.
        return *((bool*)((byte*)b + 4));
    }

    internal static unsafe CRuntimeClass* GetRuntimeClass()
    {
        // Forwards to the document base class, so this type reports the base runtime class rather
        // than one of its own.
        return GetDocumentBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetMessageMap(app_BasicDocument* b)
    {
        // The argument is ignored; every instance shares the base document message map.
        return GetDocumentBaseMessageMap();
    }

    internal static unsafe short GetTemplateDataValue(app_BasicDocument* b)
    {
        // Unlike the rebased accessors, this one counts offset 108 from b itself.
        return ReadTemplateValue((tpl_Data*)((byte*)b + 108));
    }

    internal static unsafe int GetDefaultValue(app_BasicDocument* b)
    {
        // Always 0, whatever document is passed.
        return 0;
    }

    internal static unsafe doc_DocDocument* GetActiveDocument(app_BasicDocument* b)
    {
        return *((doc_DocDocument**)((byte*)b - 88 + 272));
    }

    internal static unsafe void SetDocumentTitle(app_BasicDocument* b, char* lpszTitle)
    {
        // Treats b as a CDocument directly, without the 88-byte rebasing that the field accessors
        // use.
        SetTitleBase((CDocument*)b, lpszTitle);
    }

    internal static unsafe void SetOpenCopy(app_BasicDocument* b, bool bOpenCopy)
    {
        // Stores into a static field, so the value is shared by all documents and b is not
        // consulted.
        m_bOpenCopy = bOpenCopy;
    }

    internal static unsafe bool TryOpenWithFormats(app_BasicDocument* b, doc_DocDocument* pDoc, typ_String* strAddress)
    {
        int resID;

        bool bRet = true;

        // Tries the formats with resource IDs 9, 13 and then 11, stopping at the first one that
        // opens the address. False is returned only when all three fail. Later IDs are not
        // attempted once an earlier one succeeds.
        resID = 9;
        if (!TryOpenWithFormat(b, pDoc, resID, strAddress))
        {
            resID = 13;
            if (!TryOpenWithFormat(b, pDoc, resID, strAddress))
            {
                resID = 11;
                if (!TryOpenWithFormat(b, pDoc, resID, strAddress))
                {
                    bRet = false;
                }
            }
        }

        return bRet;
    }

    internal static unsafe bool TrySetPointSize(app_BasicDocument* b, doc_DocDocument* pDoc, short nPointSize)
    {
        int resID;

        bool bRet = true;

        // Uses the same 9, 13, 11 fallback order as TryOpenWithFormats. The point size is applied
        // to the first format that accepts it.
        resID = 9;
        if (!TrySetPointSizeForFormat(b, pDoc, resID, nPointSize))
        {
            resID = 13;
            if (!TrySetPointSizeForFormat(b, pDoc, resID, nPointSize))
            {
                resID = 11;
                if (!TrySetPointSizeForFormat(b, pDoc, resID, nPointSize))
                {
                    bRet = false;
                }
            }
        }

        return bRet;
    }

    internal static unsafe bool ApplyPointSize(app_BasicDocument* b, doc_DocDocument* pDoc, short nPointSize)
    {
        int resID;

        bool bRet = true;

        // Unlike TrySetPointSize, this makes a single attempt with resource ID 8 and has no
        // fallback.
        resID = 8;

        bRet = TrySetPointSizeForFormat(b, pDoc, resID, nPointSize);

        return bRet;
    }

    internal static unsafe bool AreStringsEqual(ATL.AtlSlot* str1, ATL.AtlSlot* str2)
    {
        // str2's character data is fetched first and compared against str1. Equality means the
        // comparison returned exactly 0.
        return CompareStrings(str1, GetStringData((ATL.SimpleString*)str2)) == 0;
    }

    internal static unsafe GsItem* AsPoint(GsItem* b)
    {
        return b;
    }

    /// <summary>
    /// Lays the point out as two consecutive doubles: x at offset 0 and y at offset 8.
    /// </summary>
    internal static unsafe GsItem* InitPoint(GsItem* b, double tx, double ty)
    {
        *((double*)b + 0) = tx;
        *((double*)b + 1) = ty;
        return b;
    }

    internal static unsafe GsItem* ScalePoint(GsItem* b, GsItem* c, double tScalar)
    {
        // Both scaled coordinates are computed before InitPoint writes, so c may be the same point
        // as b. For example, (2, 3) scaled by 1.5 yields (3, 4.5) in c.
        InitPoint(c, *((double*)b + 0) * tScalar, *((double*)b + 1) * tScalar);
        return c;
    }

    internal static unsafe bool IsEmptyEntryList(EntryList* b)
    {
        // The list counts as empty when the int at offset 20 is 0. The holder types below use the
        // same test.
        return *(int*)((byte*)b + 20) == 0;
    }

    internal static unsafe doc_DocDocument* GetRawPointer(std.DocumentHolder* b)
    {
        return *(doc_DocDocument**)b;
    }

    internal static unsafe doc_DocDocument* ReleaseRawPointer(std.DocumentHolder* b)
    {
        doc_DocDocument* result;
        *(&result) = *(doc_DocDocument**)b;
        *(int*)b = ((int)(0));
        return result;
    }

    internal static unsafe ATL.StringBuffer* InitAnsiString(ATL.StringBuffer* b, sbyte* psz)
    {
        *(int*)b = (int)((byte*)b + 4);
        SetFromAnsi(b, psz, GetDefaultCodePage());
        return b;
    }

    internal static unsafe void ReleaseBuffer(ATL.StringBuffer* b)
    {
        // Frees the character data only when it lives outside the inline 255-character storage. A
        // buffer still using that storage is left alone.
        FreeBuffer(*(char**)b, (char*)((byte*)b + 4), 255);
    }

    internal static unsafe char* GetBuffer(ATL.StringBuffer* b)
    {
        return *(char**)b;
    }

    internal static unsafe GsPair* SetRect(GsPair* b, double left, double top, double right, double bottom)
    {
        InitPoint((GsItem*)b, left, top);
        // A rectangle is two points of 16 bytes each: top-left at offset 0 and bottom-right at
        // offset 16.
        InitPoint((GsItem*)((byte*)b + 16), right, bottom);
        return b;
    }

    internal static unsafe GsItem* GetTopLeft(GsPair* b)
    {
        return (GsItem*)b;
    }

    internal static unsafe GsItem* GetBottomRight(GsPair* b)
    {
        return (GsItem*)((byte*)b + 16);
    }

    internal static unsafe std.DocContainerPointer* AssignRuntimeContainer(std.DocContainerPointer* b, pa_RuntimeDocContainer* _Ptr)
    {
        *(pa_RuntimeDocContainer**)b = _Ptr;
        return b;
    }

    internal static unsafe std.DocContainerPointer* AssignContainerFrom(std.DocContainerPointer* b, std.DocContainerPointer* _Right)
    {
        *(pa_RuntimeDocContainer**)b = DetachContainer(_Right);
        return b;
    }

    internal static unsafe pa_RuntimeDocContainer* GetContainer(std.DocContainerPointer* b)
    {
        pa_RuntimeDocContainer* result;
        // Reads the pointer without detaching it, so the holder keeps it.
        result = PeekContainer(b);
        return result;
    }

    internal static unsafe pa_RuntimeDocContainer* PeekContainer(std.DocContainerPointer* b)
    {
        return *(pa_RuntimeDocContainer**)b;
    }

    internal static unsafe pa_RuntimeDocContainer* DetachContainer(std.DocContainerPointer* b)
    {
        pa_RuntimeDocContainer* result;
        *(&result) = *(pa_RuntimeDocContainer**)b;
        *(int*)b = ((int)(0));
        return result;
    }

    internal static unsafe void SetFromAnsi(ATL.StringBuffer* b, sbyte* psz, uint nCodePage)
    {
        // A null source string leaves the buffer pointer at 0 instead of pointing at the inline
        // storage.
        if (psz == null)
        {
            *(int*)b = 0;
            return;
        }

        // The +1 counts the terminating null, so the conversion copies it too. For example, "abc"
        // gives nLengthA 4 and asks for a 4-character buffer, which fits in the inline storage.
        int nLengthA = lstrlenA(psz) + 1;
        int nLength = nLengthA;

        ResizeBuffer((char**)b, nLength, (char*)((byte*)b + 4), 255);
        bool bFailed = 0 == MultiByteToWideChar(nCodePage, 0, psz, nLengthA, *(char**)b, nLength);
        // Only an insufficient-buffer failure, error 122, triggers the retry. There the first call
        // with a null output and size 0 asks for the exact length needed, and the buffer is
        // resized to it before converting again.
        if (bFailed && GetLastError() == 122)
        {
            // the buffer wasn't big enough - try again
            nLength = MultiByteToWideChar(nCodePage, 0, psz, nLengthA, null, 0);
            ResizeBuffer((char**)b, nLength, (char*)((byte*)b + 4), 255);

            bFailed = 0 == MultiByteToWideChar(nCodePage, 0, psz, nLengthA, *(char**)b, nLength);
        }

        // Any other failure, or a failed retry, is turned into an exception from the thread's last
        // error code.
        if (bFailed)
            ThrowLastError();
    }

    internal static unsafe void ResetGuidHolder(BrokerGuid* b)
    {
        ResetGuid((typ_GUID*)b);
    }

    internal static unsafe typ_GUID* AsGuid(BrokerGuid* b)
    {
        return (typ_GUID*)b;
    }

    internal static unsafe prs_PersistentObject* GetPersistentObject(BrokerGuid* b)
    {
        // GetPersistentObject and GetPersistentObjectCopy both resolve through
        // ResolvePersistentObject, and GetPersistentObjectFromGuid forwards to the latter, so all
        // three give the same result for the same holder.
        return ResolvePersistentObject(b);
    }

    internal static unsafe prs_PersistentObject* GetPersistentObjectCopy(BrokerGuid* b)
    {
        return ResolvePersistentObject(b);
    }

    internal static unsafe prs_PersistentObject* GetPersistentObjectFromGuid(BrokerGuid* b)
    {
        return GetPersistentObjectCopy(b);
    }

    internal static unsafe void ResetTemplateHolder(TemplateHolder* b)
    {
        ResetGuid((typ_GUID*)b);
    }

    internal static unsafe tpl_Templates* GetTemplates(TemplateHolder* b)
    {
        return GetTemplatesFromHolder(b);
    }

    internal static unsafe void ResetEntryList(EntryList* b)
    {
        ResetGuid((typ_GUID*)b);
    }

    internal static unsafe EntryList* AssignEntryList(EntryList* b, EntryList* rhs)
    {
        // The self-assignment check skips copying an entry list onto itself. Otherwise the GUID is
        // copied and then the int at offset 20, which IsEmptyEntryList reads.
        if (rhs != b)
        {
            AssignGuid((typ_GUID*)b, (typ_GUID*)rhs);
            *(int*)((byte*)b + 20) = *(int*)((byte*)rhs + 20);
        }

        return b;
    }

    internal static unsafe flt_Filters* GetFilters(EntryList* b)
    {
        return ResolveFilters(b);
    }

    internal static unsafe void ResetGroupHolder(GroupHolder* b)
    {
        ResetGuid((typ_GUID*)b);
    }

    internal static unsafe aim_factorybase* GetFactory(GroupHolder* b)
    {
        return ResolveFactory(b);
    }

    internal static unsafe int IntToString(int _Value, Native.IntegerTextBuffer* _Dest, int _Radix)
    {
        // The destination is passed as 20 bytes of text. A radix or value whose text does not fit
        // is left to _itoa_s to report through its return code.
        return _itoa_s(_Value, (sbyte*)_Dest, 20, _Radix);
    }

    internal static unsafe void FreeBuffer(char* pBuff, char* pszFixedBuffer, int nFixedBufferLength)
    {
        // Only heap buffers are freed. When the pointer equals the inline fixed buffer, nothing is
        // released.
        if (pBuff != pszFixedBuffer)
        {
            free(pBuff);
        }
    }

    internal static unsafe void ResizeBuffer(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        // The pointer slot, the length and the fixed buffer are all checked first, and any invalid
        // one raises an HRESULT exception before the buffer is touched.
        if (ppBuff == null)
            ThrowHResult(-2147024809);
        if (!(nLength >= 0))
            ThrowHResult(-2147024809);
        if (!(pszFixedBuffer != null))
            ThrowHResult(-2147024809);
        char* newBuff;
        // When the buffer is already on the heap, a length above the fixed capacity reallocates it
        // with zeroed growth, keeping the contents. A length that fits frees the heap block and
        // switches back to the inline storage. For example, nLength 300 with a 255 limit stays on
        // the heap.
        if (*(int*)ppBuff != (int)pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                newBuff = (char*)_recalloc(*ppBuff, ((uint)(nLength)), 2);
                if (newBuff == null)
                {
                    ThrowHResult(-2147024882);
                }

                *(int*)ppBuff = (int)(newBuff);
            }
            else
            {
                free(*ppBuff);
                *(int*)ppBuff = ((int)(pszFixedBuffer));
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = ((int)(calloc((uint)nLength, 2)));
        }
        else
        {
            *(int*)ppBuff = ((int)(pszFixedBuffer));
        }

        // A null result from any branch is reported through the code that ThrowHResult turns into
        // a memory exception.
        if ((char*)*(int*)ppBuff == null)
        {
            ThrowHResult(-2147024882);
        }
    }

    internal static unsafe bool IsEmptyGuidHolder(BrokerGuid* b)
    {
        return *(int*)((byte*)b + 20) == 0;
    }

    internal static unsafe std.DocumentPointer* AssignDocument(std.DocumentPointer* b, doc_DocDocument* _Right)
    {
        *(doc_DocDocument**)b = _Right;
        return b;
    }

    internal static unsafe tpl_Templates* GetTemplatesFromHolder(TemplateHolder* b)
    {
        return ResolveTemplates(b);
    }

    internal static unsafe bool IsEmptyGroupHolder(GroupHolder* b)
    {
        return *(int*)((byte*)b + 20) == 0;
    }

    internal static unsafe bool IsEmptyTemplateHolder(TemplateHolder* b)
    {
        return *(int*)((byte*)b + 20) == 0;
    }

    internal static int HRESULT_FROM_WIN32(uint x)
    {
        // Values that are 0 or negative as an int pass through unchanged. Others keep their low 16
        // bits, get facility 7 and the failure bit, so Win32 error 5 becomes 0x80070005.
        return (int)((int)x <= 0 ? x : ((x) & 0x0000FFFF) | (7 << 16) | 0x80000000);
    }

    internal static void ThrowLastError()
    {
        uint error = unchecked((uint)GetLastError());
        ThrowHResult(HRESULT_FROM_WIN32(error));
    }

    internal static uint GetDefaultCodePage()
    {
        // Fixed code page handed to SetFromAnsi by InitAnsiString for every ANSI-to-wide
        // conversion.
        return 3;
    }

    internal static unsafe ATL.AtlSlot* GetFileNameField(CDocument* b)
    {
        // The file name and the title are adjacent slots at offsets 32 and 36 of the CDocument,
        // and GetModifiedFlag and SetModifiedFlag share the int at 72.
        return (ATL.AtlSlot*)((byte*)b + 32);
    }

    internal static unsafe int GetModifiedFlag(CDocument* b)
    {
        return *(int*)((byte*)b + 72);
    }

    internal static unsafe int DeleteFile(char* lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    internal static unsafe ATL.AtlSlot* GetTitleField(CDocument* b)
    {
        return (ATL.AtlSlot*)((byte*)b + 36);
    }

    internal static unsafe ATL.CTime* SetTime(ATL.CTime* b, long time)
    {
        *(long*)b = time;
        return b;
    }

    internal static unsafe ATL.CTime* InitTimeNow(ATL.CTime* b)
    {
        // Passing 0 to _time64 only returns the current time without storing it elsewhere, and
        // that value becomes the stored time.
        SetTime(b, _time64(0));
        return b;
    }

    internal static unsafe ATL.CTime* ClearTime(ATL.CTime* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe void* AllocateMemory(uint nSize)
    {
        return @new(nSize);
    }

    internal static void ThrowHResult(int hr)
    {
        // Only the out-of-memory code becomes an MFC memory exception. Every other HRESULT,
        // including the invalid-argument checks in ResizeBuffer, is raised as an OLE exception
        // carrying hr.
        if (hr == -2147024882)
            AfxThrowMemoryException();
        else
            AfxThrowOleException(hr);
    }

    internal static unsafe void SetModifiedFlag(CDocument* b, int bModified)
    {
        *(int*)((byte*)b + 72) = bModified;
    }

    internal static unsafe bool IsTabControlShown(uip_OptionsProfile.ShowTabControlChange* b)
    {
        return *((bool*)b + 4);
    }

    internal static unsafe typ_Unit* InitUnit(typ_Unit* b)
    {
        *(sbyte*)b = 1;
        return b;
    }

    internal static unsafe typ_Color* SetColorRgba(typ_Color* b, byte bRed, byte bGrn, byte bBlu, byte bAlpha)
    {
        *((byte*)b + 0) = bRed;
        *((byte*)b + 1) = bGrn;
        *((byte*)b + 2) = bBlu;
        *((byte*)b + 3) = bAlpha;
        return b;
    }

    internal static unsafe typ_Color* SetColorFromDword(typ_Color* b, uint dwColor)
    {
        *((uint*)b + 0) = dwColor;
        *((byte*)b + 3) = 0xff;
        return b;
    }

    internal static unsafe app_BasicDocument.ReportTypeEnum GetReportType(app_BasicDocument* b)
    {
        // The stored int is cast to the enum without a range check.
        return (app_BasicDocument.ReportTypeEnum)(*((int*)((byte*)b + 280)));
    }

    internal static unsafe PrintDocument* GetPrintDocument(app_BasicDocument* b)
    {
        return *((PrintDocument**)((byte*)b + 288));
    }

    internal static unsafe vcw_ViewContext* GetViewContext(vcw_ViewContext.Event* b)
    {
        return *((vcw_ViewContext**)((byte*)b + 4));
    }

    internal static unsafe vcw_Selection* GetSelection(vcw_ViewContext.SelectionAboutToBeSet* b)
    {
        return *((vcw_Selection**)((byte*)b + 8));
    }

    internal static unsafe void SetTileEnabled(prm_PrintEngine* b, bool bEnableTile)
    {
        *((bool*)((byte*)b + 221)) = bEnableTile;
    }

    internal static unsafe doc_DocDocument* GetPrintEngineDocument(prm_PrintEngine* b)
    {
        return *((doc_DocDocument**)((byte*)b + 4));
    }

    internal static unsafe void SetCurrentPage(prm_PrintEngine* b, int iCurrentPage)
    {
        *((int*)((byte*)b + 204)) = iCurrentPage;
    }

    internal static unsafe app_PPreview* GetPreview(app_BasicView* b)
    {
        // Only peeks at the preview held at offset 108, so ownership stays with the view.
        return PeekPreview((std.PreviewHolder*)((byte*)b + 108));
    }

    internal static unsafe rep_GraphicObjectExtension* GetGraphicExtension(rep_GraphicObject* b)
    {
        return *((rep_GraphicObjectExtension**)((byte*)b + 100));
    }

    internal static unsafe tbl_Span* AssignSpan(tbl_Span* b, tbl_Span* rhs)
    {
        *(int*)b = *(int*)rhs;
        return b;
    }

    internal static unsafe trkr_Button* GetButton(trkr_Button.Event* b)
    {
        return *((trkr_Button**)((byte*)b + 4));
    }

    internal static unsafe FloatRect* GetRectRef(trkr_Button.RectChanged* b)
    {
        return (FloatRect*)((byte*)b + 8);
    }

    internal static unsafe bool IsButtonEnabled(trkr_Button.ButtonEnabledState* b)
    {
        return *((bool*)((byte*)b + 8));
    }

    internal static unsafe cui_PAPrintDialog.CloseReasonType GetCloseReason(cui_PAPrintDialog* b)
    {
        return (cui_PAPrintDialog.CloseReasonType)(*((int*)((byte*)b + 356)));
    }

    internal static unsafe void SetPrintMode(cui_PAPrintDialog* b, cui_PAPrintDialog.ModeType Mode)
    {
        *((int*)((byte*)b + 360)) = (int)Mode;
    }

    internal static unsafe CRuntimeClass* GetRuntimeClassInfo()
    {
        return GetViewBaseRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* GetMessageMapForView(app_BasicView* b)
    {
        return GetViewBaseMessageMap();
    }

    internal static unsafe void ReleaseDropTarget(app_ViewDropTarget* b)
    {
        RevokeDropTarget((COleDropTarget*)b);
    }

    internal static unsafe void* DeleteClipboard(clp_ClipBoard* b, uint c)
    {
        // The clipboard is always destroyed. Its memory is released only when bit 0 of c is set,
        // and b is returned in both cases.
        DestroyClipboard(b);
        if (((c) & 1) != 0)
        {
            delete((void*)b);
        }

        return b;
    }

    internal static unsafe doc_CommandController* GetCommandControllerFromView(app_BasicView* b)
    {
        // Returns null when the view has no view context at offset 104; otherwise it asks that
        // context for its command controller.
        return GetViewContextOf(b) == null ? null : GetCommandControllerOfContext(GetViewContextOf(b));
    }

    internal static unsafe prm_PrintEngine* GetPrintEngine(app_BasicView* b)
    {
        return PeekEngine((std.EngineHolder*)((byte*)b + 92));
    }

    internal static unsafe void SetPrintEngine(app_BasicView* b, prm_PrintEngine* pPE)
    {
        // Hands pPE to the engine holder at offset 92, which GetPrintEngine later peeks at.
        ReplaceEngine((std.EngineHolder*)((byte*)b + 92), pPE);
    }

    internal static unsafe void SetRenderer(app_BasicView* b, std.PreviewHolder* pRenderer)
    {
        PeekPreview((std.PreviewHolder*)((byte*)b + 108));
        // The holder at offset 108 is the same one GetPreview reads. It takes the new renderer
        // from pRenderer.
        AssignPreview((std.PreviewHolder*)((byte*)b + 108), pRenderer);
    }

    internal static unsafe void AttachViewObservers(app_BasicView* b)
    {
        // Nothing is attached when the view context at offset 104 is null. Otherwise the view's
        // observer part, 88 bytes into the view, is attached to the frame manager, the context's
        // subject at offset 4 and the cursor manager's subject, and is also registered.
        if (*((void**)((byte*)b + 104)) != null)
        {
            AttachObserver((typ_Subject*)GetFrameManager(*((vcw_ViewContext**)((byte*)b + 104))), (typ_Observer*)(b != null ? ((byte*)b + 88) : null));
            AttachObserver((typ_Subject*)(*((byte**)((byte*)b + 104)) + 4), (typ_Observer*)(b != null ? ((byte*)b + 88) : null));
            RegisterObserver((typ_Observer*)(b != null ? ((byte*)b + 88) : null));
            AttachObserver((typ_Subject*)((byte*)GetCursorManager(*((vcw_ViewContext**)((byte*)b + 104))) + 4), (typ_Observer*)(b != null ? ((byte*)b + 88) : null));
        }
    }

    internal static unsafe doc_IRuntimeDocContainer* GetRuntimeDocContainer(app_BasicView* b)
    {
        // Hands out the document pointer advanced by 88 bytes, the position the rebased document
        // accessors expect, or null when the view has no document.
        return (doc_IRuntimeDocContainer*)(GetBasicDocument(b) != null ? ((byte*)GetBasicDocument(b) + 88) : null);
    }

    internal static unsafe int OnPreparePrinting(app_BasicView* b, CDC* pDC)
    {
        // Always reports success, so printing preparation never cancels here.
        return 1;
    }

    internal static unsafe void OnPrint(app_BasicView* b, CDC* pDC, CPrintInfo* pInfo)
    {
        BaseOnPrint((CView*)b, pDC, pInfo);
    }

    internal static unsafe void OnActivateView(app_BasicView* b, bool bShow)
    {
    }

    internal static unsafe void OnInitialUpdate(app_BasicView* b)
    {
    }

    internal static unsafe void OnUpdateView(app_BasicView* b)
    {
        BaseOnUpdate((CView*)b);
    }

    internal static unsafe MonetData.ObjectProperty.Base.ObjectPropertyBase FindObjectProperty(app_BasicView* b, string id)
    {
        // Returns the default for the type, null here, for any id.
        return default;
    }

    internal static unsafe void OnEventBegin(app_BasicView* b, typ_AbstractEvent* pEvent)
    {
    }

    internal static unsafe void OnEventEnd(app_BasicView* b, typ_AbstractEvent* pEvent)
    {
    }

    internal static unsafe int TranslateAccelerator(app_BasicView* b, tagMSG* pMsg)
    {
        // The message passes through the base pre-translation and then to the tooltip held at
        // offset 100, if one exists. Only then is the accelerator table at offset 368 applied, and
        // its result is returned.
        BasePreTranslateMessage((CWnd*)b, pMsg);
        if (PeekToolTip((std.ToolTipHolder*)((byte*)b + 100)) != null)
        {
            RelayToolTipEvent(GetToolTip((std.ToolTipHolder*)((byte*)b + 100)), pMsg);
        }

        return TranslateAcceleratorW(GetSafeHwnd((CWnd*)b), *((void**)((byte*)b + 368)), pMsg);
    }

    internal static unsafe int TranslateAcceleratorAlt(app_BasicView* b, tagMSG* pMsg)
    {
        BasePreTranslateMessage((CWnd*)b, pMsg);
        // Same as TranslateAccelerator, but with the accelerator table at offset 372 and no
        // tooltip relay.
        return TranslateAcceleratorW(GetSafeHwnd((CWnd*)b), *((void**)((byte*)b + 372)), pMsg);
    }

    internal static unsafe int OnCheckFocus(app_BasicView* b, uint wParam, int lParam)
    {
        return 1;
    }

    internal static unsafe void UpdateZoom(app_BasicView* b)
    {
        SetWindowPosition((CWnd*)b, 0, 0, 0, 0, 0, 0x0027);

        // The zoom is chosen in order: the fit-in-window flag at offset 328 selects
        // FitInWindowZoom[0]. Otherwise the view context's zoom level is used when a context
        // exists, or else the stored zoom at offset 332.
        SetZoom(b, (*((bool*)((byte*)b + 328)) != default ? FitInWindowZoom[0] : *((vcw_ViewContext**)((byte*)b + 104)) != null ? GetZoomLevel(*((vcw_ViewContext**)((byte*)b + 104))) : *((int*)((byte*)b + 332))), true);
    }

    internal static unsafe void RemoveContextMenu(app_BasicView* b, HMENU__* hContextMenu, uint nPos)
    {
        if (hContextMenu != null)
        {
            // The submenu handle is fetched before removal, because after RemoveMenu it can no
            // longer be looked up at nPos. It is then destroyed separately.
            HMENU__* hSubMenu = GetSubMenu(hContextMenu, (int)nPos);
            RemoveMenu(hContextMenu, nPos, 0x00000400);
            if (hSubMenu != null)
                DestroyMenu(hSubMenu);
        }
    }

    internal static unsafe vcw_ViewContext* GetViewContextOf(app_BasicView* b)
    {
        return *((vcw_ViewContext**)((byte*)b + 104));
    }

    internal static unsafe void OnBeforePrint(app_BasicView* b)
    {
    }

    internal static unsafe void OnAfterPrint(app_BasicView* b)
    {
    }

    internal static unsafe void UpdateRuler(app_BasicView* b)
    {
        // Passes whether rulers are shown as a flag derived from a nonzero RulerSize.
        UpdateRulerControl((cui_RulerControl*)((byte*)b + 148), (CView*)b, RulerSize != 0);
    }

    internal static unsafe void SetFitInWindow(app_BasicView* b, bool bFitInWindow)
    {
        *((bool*)((byte*)b + 328)) = bFitInWindow;

        // Records the flag first, so later zoom refreshes in UpdateZoom make the same choice.
        // Turning it off restores the stored zoom at offset 332.
        SetZoom(b, (bFitInWindow ? FitInWindowZoom[0] : *((int*)((byte*)b + 332))), true);
    }

    internal static unsafe bool IsFitInWindow(app_BasicView* b)
    {
        return *((bool*)((byte*)b + 328));
    }

    internal static unsafe void SetZoom100(app_BasicView* b)
    {
        SetZoom(b, 100, true);
    }

    internal static unsafe void SetZoomHalf(app_BasicView* b)
    {
        // Integer division truncates, so a zoom of 151 becomes 75.
        SetZoom(b, GetZoomLevel(*((vcw_ViewContext**)((byte*)b + 104))) / 2, true);
    }

    internal static unsafe void CalcWindowRect(app_BasicView* b, int bCalcValidRects, tagNCCALCSIZE_PARAMS* lpncsp)
    {
        OnNcCalcSize((CWnd*)b, bCalcValidRects, lpncsp);
        // After the base size calculation, the first rectangle's left and top are pushed in by
        // RulerSize. With RulerSize 20, the client area starts 20 pixels further right and down,
        // leaving room for the rulers.
        if (RulerSize != 0 && bCalcValidRects != 0)
        {
            *((int*)lpncsp + 0) += RulerSize;
            *((int*)lpncsp + 1) += RulerSize;
        }
    }

    internal static unsafe void PaintRuler(app_BasicView* b)
    {
        if (RulerSize != 0)
        {
            // The window DC is taken and released around the drawing. OnIdleCheck runs whether or
            // not rulers are shown.
            CDC* dc = GetWindowDc((CWnd*)b);
            DrawRuler((cui_RulerControl*)((byte*)b + 148), dc, RulerSize != 0, *((uint*)((byte*)b + 336)) != 0);
            ReleaseWindowDc((CWnd*)b, dc);
        }
        OnIdleCheck((CWnd*)b);
    }

    internal static unsafe void OnRulerLButtonDown(app_BasicView* b, uint nHitTest, CPoint point)
    {
        // Hit-test code 18 routes the press to the ruler, but only while rulers are shown. Any
        // other code goes to the base handler.
        if (nHitTest == 18)
        {
            if (RulerSize != 0)
            {
                RulerButtonDown((cui_RulerControl*)((byte*)b + 148), (CView*)b, point);
            }
        }
        else
        {
            OnLButtonDown((CWnd*)b, nHitTest, point);
        }
    }

    internal static unsafe void OnRulerLButtonUp(app_BasicView* b, uint nHitTest, CPoint point)
    {
        if (nHitTest == 18)
        {
            // The int at offset 340 marks a ruler drag in progress. The release is forwarded only
            // during a drag, and the mark is then cleared.
            if (*((int*)((byte*)b + 340)) != 0)
            {
                RulerButtonUp((cui_RulerControl*)((byte*)b + 148), (CView*)b, point);
                *((int*)((byte*)b + 340)) = 0;
            }
        }
        else
        {
            OnLButtonUp((CWnd*)b, nHitTest, point);
        }
    }

    internal static unsafe void OnRulerMouseMove(app_BasicView* b, uint nHitTest, CPoint point)
    {
        if (nHitTest == 18)
        {
            // Mouse moves on the ruler are always forwarded, with the drag mark and ruler
            // visibility passed along, so the ruler can tell a drag from a hover.
            RulerMouseMove((cui_RulerControl*)((byte*)b + 148), (CView*)b, point, *((int*)((byte*)b + 340)) != 0, RulerSize != 0);
        }
        else
        {
            OnMouseMove((CWnd*)b, nHitTest, point);
        }
    }

    internal static unsafe bool HasActiveDocument(app_BasicView* b)
    {
        // The three conditions short-circuit in order: view context, document, then document
        // content. The later calls are made only once the earlier ones are non-null.
        return *((void**)((byte*)b + 104)) != null && GetBasicDocument(b) != null && GetDocumentContent(GetBasicDocument(b)) != null;
    }

    internal static unsafe int GetPageSetupId(app_BasicView* b)
    {
        // These ID getters each return a fixed command identifier and ignore the view.
        return 0x0876;
    }

    internal static unsafe int GetFitPageId(app_BasicView* b)
    {
        return 0x0873;
    }

    internal static unsafe int GetActualSizeId(app_BasicView* b)
    {
        return 0x0875;
    }

    internal static unsafe int GetZoomToWidthId(app_BasicView* b)
    {
        return 0x0879;
    }

    internal static unsafe int GetZoomToHeightId(app_BasicView* b)
    {
        return 0x087e;
    }

    internal static unsafe int GetNextPageId(app_BasicView* b)
    {
        return 0x0872;
    }

    internal static unsafe int GetPreviousPageId(app_BasicView* b)
    {
        return 0x0921;
    }

    internal static unsafe int GetTwoPageId(app_BasicView* b)
    {
        return 0x0903;
    }

    internal static unsafe int GetThumbnailId(app_BasicView* b)
    {
        return 0x091e;
    }

    internal static unsafe int GetOneToOneId(app_BasicView* b)
    {
        return 0x0874;
    }

    internal static unsafe int GetZoomOutId(app_BasicView* b)
    {
        return 0x0877;
    }

    internal static unsafe int SetRulerVisible(app_BasicView* b, uint wParam, int lParam)
    {
        // Handles a message: a nonzero wParam shows the ruler and zero hides it. lParam is ignored
        // and the result is always 0.
        ShowRuler(b, wParam != 0);

        return 0;
    }

    internal static unsafe bool ShouldUpdateSelection(app_BasicView* b)
    {
        // UpdateSelection runs only when the selection handle at offset 348 passes the check.
        // Otherwise the result is false.
        return CheckSelectionHandle(*((void**)((byte*)b + 348)), 0) ? UpdateSelection(b, true) : default;
    }

    internal static unsafe bool IsReadyForPrint(app_BasicView* b)
    {
        return QueryPrintReady(true);
    }

    internal static unsafe void SetPreferenceEnabled(app_BasicView* b, bool bEnabled)
    {
        MonetData.Event.MonetEvent evt = null;

        // The new setting is stored and the view refreshed before the change event is dispatched,
        // so listeners see the updated preference.
        StorePreferenceEnabled(bEnabled);

        RefreshPreferences(b);

        evt = new MonetData.Event.PreferenceChangeEvent();

        if (null != evt)
        {
            // The event goes out through the dispatcher held at offset 376, tagged as a
            // moving-object snap change.
            PeekDispatcher((EventHandleHolder*)((byte*)b + 376)).Dispatch(evt, MonetData.Enum.PreferenceChangeType.MOVING_OBJECT_SNAP);
        }
    }
}
