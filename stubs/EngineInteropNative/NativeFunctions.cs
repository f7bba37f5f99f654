// Stand-in declarations for the native functions and globals that EngineInterop calls but that live in the
// native engine image (engine, MFC, std/boost/ATL helpers, CRT), in Win32 (user32, gdi32, kernel32, oleaut32) or in
// the spell engine. Signatures are those the calling code uses. Nothing here runs without the native engine.

using System.Runtime.InteropServices;

public partial struct LayerUICommand
{
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoChangeToLayer(doc_CommandController* p0, short p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoMoveLayerPos(doc_CommandController* p0, short p1, short p2);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoRemoveLayer(doc_CommandController* p0, short p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoToggleEditAllLayers(doc_CommandController* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoToggleLayerLocked(doc_CommandController* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoToggleLayerPrintable(doc_CommandController* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DoToggleLayerVisible(doc_CommandController* p0, int p1);
}

internal partial class Module1
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* @new(uint p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.ef._Node** @new(uint p0, void* p1);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int AbortDoc(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AdoptContainer(std._Iterator_base_aux* p0, std._Container_base_aux* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AfxClassInit(CRuntimeClass* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe HINSTANCE__* AfxFindResourceHandle(ushort p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe byte* AfxGetModuleState();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AfxThrowInvalidArgException();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AfxThrowMemoryException();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AfxThrowOleException(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AfxTryCleanup();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AfxWriteStringLength(CArchive* p0, uint p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.DataSourceSizeView* AllocateEntryArray(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* AllocateIntArray(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* AllocateIntStorageArray(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.ListNodeHolder._Node* AllocateNodeStorage(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AtlSlot* AllocateSlots(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* AllocateStringArray(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MailMergeDocumentOp.MailMergeTag* AllocateTagArray(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe ushort* AllocateUshorts(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AllowMonetEventDispach(app_BasicView* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ApplyMergeData(MailMergeDocumentOp* p0, MailMergeDocumentOp.eMergeDataSourceType p1, std.TagRange* p2, std.EntryList* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AssignFaceHandle(FaceHandle* p0, FaceHandle* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AssignListIteratorValue(ListIterator2* p0, ListIterator p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AssignMergeOperator(umm_MergeOperator* p0, umm_MergeOperator* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AssignSlot(AtlSlot* p0, AtlSlot* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AssignString(typ_String* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AssignText(typ_String* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AttachIterator(std._Iterator_base_aux* p0, std._Container_base_aux* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int AttachMenu(CMenu* p0, HMENU__* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void AttachObserver(typ_Subject* p0, typ_Observer* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void BaseOnPrint(CView* p0, CDC* p1, CPrintInfo* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void BaseOnUpdate(CView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void BasePreTranslateMessage(CWnd* p0, tagMSG* p1);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void BeginPath(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe WindowHandle* CWnd_GetSafeHwnd(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CallDefaultWindowProc(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CheckSelectionHandle(void* p0, int p1);
    [DllImport("user32.dll")]
    internal static extern unsafe WindowHandle* ChildWindowFromPoint(int p0, tagPOINT p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ClearObject(umm_ClearObjectOperator* p0, doc_DocDocument* p1, prs_PersistentObject* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ClearPrimaryListItems(std.PrimaryListCore* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ClearRecords(std.ItemList* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ClearSecondaryListItems(std.SecondaryListCore* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int CompareStrings(ATL.AtlSlot* p0, char* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ConstructSlot(AtlSlot* p0, AtlSlot* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ConstructString(typ_String* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ConstructTagCopy(MailMergeDocumentOp.MailMergeTag* p0, MailMergeDocumentOp.MailMergeTag* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyConstructRecord(std.DataSourceSizeView* p0, std.DataSourceSizeView* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyConstructString(typ_String* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyHandleOne(std.NativeHandleOne* p0, std.NativeHandleOne* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyHandleSeven(std.NativeHandleSeven* p0, std.NativeHandleSeven* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyHandleSix(std.NativeHandleSix* p0, std.NativeHandleSix* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyHandleThree(std.NativeHandleThree* p0, std.NativeHandleThree* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyHandleTwo(boost.NativeHandleTwo* p0, boost.NativeHandleTwo* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* CopyInts(int p0, int p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* CopyInts(int p0, int* p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* CopyIntsUninitialized(int* p0, int* p1, int* p2, std.PointerAdvancer* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyListIterator(ListIterator2* p0, ListIterator* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.DataSourceSizeView* CopyRecords(int p0, int p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyRecords(int p0, std.DataSourceSizeView* p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* CopyRecords(int* p0, int* p1, int* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.DataSourceSizeView* CopyRecordsUninitialized(std.DataSourceSizeView* p0, std.DataSourceSizeView* p1, std.DataSourceSizeView* p2, std.PointerSwapper* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AtlSlot* CopySlotsUninitialized(AtlSlot* p0, AtlSlot* p1, AtlSlot* p2, std.PointerReverser* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MailMergeDocumentOp.MailMergeTag* CopyTags(MailMergeDocumentOp.MailMergeTag* p0, MailMergeDocumentOp.MailMergeTag* p1, MailMergeDocumentOp.MailMergeTag* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MailMergeDocumentOp.MailMergeTag* CopyTagsUninitialized(std.ChunkIterator p0, std.ChunkIterator p1, MailMergeDocumentOp.MailMergeTag* p2, std.TagAllocator* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* CopyTextBlock(int p0, int p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CopyTextBlock(int p0, typ_String* p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* CopyTextIterRange(std.StringIterator p0, std.StringIterator p1, typ_String* p2, std.ListSizeInfo* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* CopyTextUninitialized(typ_String* p0, typ_String* p1, typ_String* p2, std.ListSizeInfo* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe ushort* CopyUshortsUninitialized(ushort* p0, ushort* p1, ushort* p2, std.PointerRotator* p3);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void* CreateCompatibleBitmap(int p0, int p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CDC* DcFromHandle(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int DefaultWindowProc(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DeleteArray(void* p0);
    [DllImport("kernel32.dll")]
    internal static extern unsafe int DeleteFileW(char* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void DeleteObject(void* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DeleteOwnedObject(int p0);
    [DllImport("user32.dll")]
    internal static extern unsafe void DestroyClipboard(clp_ClipBoard* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroyCommonDialog(CCommonDialog* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroyCountedBase(boost.detail.sp_counted_base* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroyIntRange(ATL.AtlSlot* p0, ATL.AtlSlot* p1, std.PointerReverser* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroyIntRange(int* p0, int* p1, std.PointerRelocator* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroyKsValue(std.DataSourceSizeView* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe void DestroyMenu(HMENU__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroySharedCount(boost.detail.shared_count* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroySlot(AtlSlot* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestroyString(typ_String* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DestructEngine(prm_PrintEngine* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CDC* DeviceContextFromHandle(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DisposeObjectBase(ObjectBase* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DrawRuler(cui_RulerControl* p0, CDC* p1, bool p2, bool p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DrawRulerItem(cui_RulerControl* p0, CDC* p1, CRect* p2, int p3, bool p4);
    [DllImport("user32.dll")]
    internal static extern unsafe void EnableWindow(WindowHandle* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void EndCommonDialog(CCommonDialog* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int EndDoc(HDC__* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int EndPage(HDC__* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void EndPath(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void EnsureDatabase();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void EraseRecords(std.EntryList* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void EraseTags(std.TagRange* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void FillPath(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void FillRecordsUninitialized(std.DataSourceSizeView* p0, uint p1, std.DataSourceSizeView* p2, std.PointerSwapper* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void FillSlotsUninitialized(AtlSlot* p0, uint p1, AtlSlot* p2, std.PointerReverser* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void FillUshortN(ushort* p0, uint p1, ushort* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void FillUshortsUninitialized(ushort* p0, uint p1, ushort* p2, std.PointerRotator* p3);
    internal static int[] FitInWindowZoom = new int[1];
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void FreeIntRange(IntVector* p0, int* p1, int* p2);
    [DllImport("kernel32.dll")]
    internal static extern unsafe void FreeLibrary(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* GetBaseMessageMap();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* GetBaseRuntimeClass();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* GetBasicDocument(app_BasicView* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe WindowHandle* GetCapture();
    [DllImport("user32.dll")]
    internal static extern unsafe void GetClientRect(WindowHandle* p0, tagRECT* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe doc_CommandController* GetCommandControllerOfContext(vcw_ViewContext* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* GetContainer(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe System.Collections.Generic.List<MonetData.Enum.SelectionType> GetContainerType(app_BasicView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe byte* GetCursorManager(vcw_ViewContext* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe HDC__* GetDC(WindowHandle* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe short GetDocResolution(vcw_ViewContext* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* GetDocumentBaseMessageMap();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* GetDocumentBaseRuntimeClass();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* GetDocumentContent(void* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_Subject* GetFrameManager(vcw_ViewContext* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GetIgnoreNumbersOption(bool p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint GetIntCapacity(IntVector* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* GetItemAt(std.DataSourceSizeView* p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint GetItemCount(std.DataSourceSizeView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int GetIteratorContainer(std._Iterator_base_aux* p0);
    [DllImport("kernel32.dll")]
    internal static extern unsafe int GetLastError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int GetPaneItemCount(RulerPane* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe WindowHandle* GetParent(WindowHandle* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe WindowHandle* GetSafeHwnd(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void GetSelf(std.NativeHandleEight* p0, std.NativeHandleEight* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe char* GetStringData(ATL.SimpleString* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe HMENU__* GetSubMenu(HMENU__* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* GetViewBaseMessageMap();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* GetViewBaseRuntimeClass();
    [DllImport("user32.dll")]
    internal static extern unsafe HDC__* GetWindowDC(int p0);
    [DllImport("user32.dll")]
    internal static extern unsafe void GetWindowRect(int p0, tagRECT* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int GetZoomLevel(vcw_ViewContext* p0);
    [DllImport("kernel32.dll")]
    internal static extern unsafe void* GlobalHandle(_devicemodeW* p0);
    [DllImport("kernel32.dll")]
    internal static extern unsafe _devicemodeW* GlobalLock(void* p0);
    [DllImport("kernel32.dll")]
    internal static extern unsafe int GlobalUnlock(void* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GuidsEqual(typ_GUID* p0, typ_GUID* p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool HasContainer(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool HasIteratorContainer(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void InitIteratorBase(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void InitStringIterator(std.StringIterator* p0, int p1, std._Container_base_aux* p2);
    [DllImport("user32.dll")]
    internal static extern unsafe void InvalidateRect(int p0, int p1, int p2);
    [DllImport("user32.dll")]
    internal static extern unsafe void InvalidateRect(WindowHandle* p0, tagRECT* p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsDatabaseOpen();
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsMapiAvailable();
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsSelectedPanTool(app_BasicView* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IteratorHasContainer(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IteratorsShareContainer(std._Iterator_base_aux* p0, std._Iterator_base_aux* p1);
    [DllImport("user32.dll")]
    internal static extern unsafe int KillTimer(int p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool LayoutBlankPage(MapDocumentOnBlankOp* p0, MapDocumentOnBlankOp.BlankLayoutInfo* p1, GsItem* p2, GsPair* p3);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void LineTo(HDC__* p0, int p1, int p2);
    [DllImport("user32.dll")]
    internal static extern unsafe HMENU__* LoadMenuW(HINSTANCE__* p0, ushort p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool LogOffMapi(mai_SimpleMAPI* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void MonetPreviewWnd_SetColorRef(MonetPreviewWnd* p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void MonetPreviewWnd_SetLinearGradient(MonetPreviewWnd* p0, uint p1, uint p2, bool p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void MonetPreviewWnd_SetRadialGradient(MonetPreviewWnd* p0, uint p1, uint p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.DataSourceSizeView* MoveRecordsUninitialized(std.DataSourceSizeView* p0, std.DataSourceSizeView* p1, std.DataSourceSizeView* p2, std.PointerSwapper* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* MoveRecordsUninitialized(int* p0, int* p1, int* p2, std.PointerRelocator* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AtlSlot* MoveSlotsUninitialized(AtlSlot* p0, AtlSlot* p1, AtlSlot* p2, std.PointerReverser* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MailMergeDocumentOp.MailMergeTag* MoveTagsUninitialized(MailMergeDocumentOp.MailMergeTag* p0, MailMergeDocumentOp.MailMergeTag* p1, MailMergeDocumentOp.MailMergeTag* p2, std.TagAllocator* p3);
    [DllImport("gdi32.dll")]
    internal static extern unsafe void MoveToEx(HDC__* p0, int p1, int p2, void* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe ushort* MoveUshortsUninitialized(ushort* p0, ushort* p1, ushort* p2, std.PointerRotator* p3);
    [DllImport("kernel32.dll")]
    internal static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, int p4, int p5);
    [DllImport("kernel32.dll")]
    internal static extern unsafe int MultiByteToWideChar(uint p0, int p1, sbyte* p2, int p3, void* p4, int p5);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void NotifyShowModeChanged(uint p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void NotifySnapChanged(bool p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void PaintRulers(cui_RulerControl* p0, CDC* p1);
    [DllImport("user32.dll")]
    internal static extern unsafe int PostMessageW(WindowHandle* p0, uint p1, uint p2, int p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void PreviewDocumentHelper_CommitCalendarChanges(PreviewDocumentHelper* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ProcessMergeObject(umm_MergeOperator* p0, prs_PersistentObject* p1);
    [DllImport("user32.dll")]
    internal static extern unsafe int PtInRect(tagRECT* p0, tagPOINT p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QueryPrintReady(bool p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RaiseIntLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RaiseUshortLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe umm_DataSource* ReadDataSource(std.ko* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe cui_RulerControl.Unit ReadRulerUnit();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe cui_RulerControl.Unit ReadStoredUnit();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe short ReadTemplateValue(tpl_Data* p0);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int Rectangle(int p0, int p1, int p2, int p3, int p4);
    [DllImport("user32.dll")]
    internal static extern unsafe int RedrawWindow(WindowHandle* p0, tagRECT* p1, HRGN__* p2, uint p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RefreshPreferences(app_BasicView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RegisterObserver(typ_Observer* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe int ReleaseDC(int p0, int p1);
    [DllImport("user32.dll")]
    internal static extern unsafe void ReleaseDC(WindowHandle* p0, HDC__* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ReleaseHandleTwo(boost.NativeHandleTwo* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe void RemoveMenu(HMENU__* p0, uint p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ResetGuid(typ_GUID* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ResetPreview(std.PreviewHolder* p0, app_PPreview* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe aim_factorybase* ResolveFactory(GroupHolder* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe flt_Filters* ResolveFilters(std.EntryList* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe prs_PersistentObject* ResolvePersistentObject(BrokerGuid* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe tpl_Templates* ResolveTemplates(TemplateHolder* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RevokeDropTarget(COleDropTarget* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RulerButtonDown(cui_RulerControl* p0, CView* p1, CPoint p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RulerButtonUp(cui_RulerControl* p0, CView* p1, CPoint p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void RulerMouseMove(cui_RulerControl* p0, CView* p1, CPoint p2, bool p3, bool p4);
    internal static int RulerSize;
    [DllImport("ssce5532.dll")]
    internal static extern unsafe void SSCE_CloseBlock(short p0, short p1);
    [DllImport("ssce5532.dll")]
    internal static extern unsafe void SSCE_CloseLex(short p0, short p1);
    [DllImport("ssce5532.dll")]
    internal static extern unsafe void SSCE_CloseSession(short p0);
    [DllImport("ssce5532.dll")]
    internal static extern unsafe void SSCE_NextBlockWord(short p0, short p1);
    [DllImport("ssce5532.dll")]
    internal static extern unsafe void SSCE_SetOption(short p0, uint p1, uint p2);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SameContainer(std._Iterator_base_aux* p0, std._Iterator_base_aux* p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SameIteratorContainer(std._Iterator_base_aux* p0, std._Iterator_base_aux* p1);
    [DllImport("user32.dll")]
    internal static extern unsafe void ScreenToClient(WindowHandle* p0, tagPOINT* p1);
    [DllImport("gdi32.dll")]
    internal static extern unsafe HBRUSH__* SelectObject(HDC__* p0, void* p1);
    [DllImport("user32.dll")]
    internal static extern unsafe int SendMessageW(WindowHandle* p0, uint p1, uint p2, int p3);
    [DllImport("user32.dll")]
    internal static extern unsafe int SendNotifyMessageW(int p0, uint p1, uint p2, int p3);
    [DllImport("user32.dll")]
    internal static extern unsafe WindowHandle* SetCapture(WindowHandle* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetIgnoreNumbersOption(bool p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetIteratorContainer(std._Iterator_base_aux* p0, std._Container_base_aux* p1);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int SetPolyFillMode(HDC__* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetTitleBase(CDocument* p0, char* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetWindowPosition(CWnd* p0, int p1, int p2, int p3, int p4, int p5, int p6);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetZoom(app_BasicView* p0, int p1, bool p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetupRulerPane(cui_RulerControl* p0, RulerPane* p1, RulerTickPane* p2, bool p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int ShowMessageBox(CWnd* p0, char* p1, char* p2, uint p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ShowRuler(app_BasicView* p0, bool p1);
    [DllImport("user32.dll")]
    internal static extern unsafe void ShowScrollBar(int p0, int p1, int p2);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int StartDocW(HDC__* p0, _DOCINFOW* p1);
    [DllImport("gdi32.dll")]
    internal static extern unsafe int StartPage(HDC__* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void StorePreferenceEnabled(bool p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SwapAuxOwners(int p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SwapItemStorage(std.DataSourceSizeView* p0, std.DataSourceSizeView* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ThrowEntryLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ThrowIntLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ThrowItemLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ThrowRecordLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ThrowTagLengthError();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void TidyKvStorage(std.KvNodeStorage* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void TidyKxStorage(std.KxNodeStorage* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void TidyKzStorage(std.KzNodeStorage* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void TidyLcStorage(std.LcNodeStorage* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void TidyLdHolder(std.LdHolder* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe char* ToWideCharPointer(AtlSimpleString* p0);
    [DllImport("user32.dll")]
    internal static extern unsafe int TranslateAcceleratorW(WindowHandle* p0, void* p1, tagMSG* p2);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool TryOpenWithFormat(app_BasicDocument* p0, doc_DocDocument* p1, int p2, typ_String* p3);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool TrySetPointSizeForFormat(app_BasicDocument* p0, doc_DocDocument* p1, int p2, short p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void UpdateDialogData(CDialog* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void UpdateRulerControl(cui_RulerControl* p0, CView* p1, bool p2);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool UpdateSelection(app_BasicView* p0, bool p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ValidateIntIterator(std.mc* p0);
    [DllImport("oleaut32.dll")]
    internal static extern unsafe void VariantClear(tagVARIANT* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CWnd* WindowFromHandle(WindowHandle* p0);
    [DllImport("msvcrt.dll")]
    internal static extern unsafe int _itoa_s(int p0, sbyte* p1, int p2, int p3);
    [DllImport("msvcrt.dll")]
    internal static extern unsafe char* _recalloc(char* p0, uint p1, int p2);
    [DllImport("msvcrt.dll")]
    internal static extern unsafe long _time64(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int aaaa(CWnd* p0, char* p1, char* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CWnd* aafe(WindowHandle* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int aagm(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MapiRecipDesc* aalq(uint p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aalw(CArchive* p0, void* p1, uint p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int aamj(CGdiObject* p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aaot(vcw_DisplayBuffer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* aaox();
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool aaoy(CWinApp* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* aapr();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aaqa();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aaqb();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aaqc();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int aaqy(typ_DateTime* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int aark(typ_DateTime* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int aarl(typ_DateTime* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aavi(avm_AVIFile* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool aazm(pf_Editor* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aazx(pf_Editor* p0, float p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void aazy(pf_Editor* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe float abab(pf_Editor* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int abac(pf_Editor* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* abch(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint* abci(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int abfe(cal_Helper* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int abgd(typ_DateTime* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int abge(typ_DateTime* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int abgf(typ_DateTime* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe vcw_ViewContext* abhg(vcw_ContainingView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe doc_DocDocument* abhq(vcw_ContainingView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe doc_CommandController* abhr(vcw_ContainingView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abia(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool abid(pf_Editor* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abmg(avm_DissolveImageGenerator* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abmh(avm_DissolveImageGenerator* p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abmi(avm_DissolveImageGenerator* p0, avm_IImageGenerator* p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abnh(avm_AVIVideoMixer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* abnj(FaceHandle* p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abno(FaceHandle* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abnp(FaceHandle* p0, FaceHandle* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* abox();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* abpk(CMapWordToOb* p0, ushort p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* abpq();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abpr(CMapWordToOb* p0, CArchive* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* abps();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void abpu(CWordArray* p0, CArchive* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CRuntimeClass* abpx();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe object app_BasicView_CanSelection(app_BasicView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe app_BasicDocument* app_BasicView_GetWorkspace(app_BasicView* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void app_BasicView_SetColorRef(app_BasicView* p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void app_BasicView_SetLinearGradient(app_BasicView* p0, uint p1, uint p2, bool p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void app_BasicView_SetRadialGradient(app_BasicView* p0, uint p1, uint p2);
    [DllImport("msvcrt.dll")]
    internal static extern unsafe int calloc(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint ceil(double p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void doc_CommandController_RepaintWindow(doc_CommandController* p0, bool p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void doc_CommandController_ScrollViewport(doc_CommandController* p0, int p1, int p2);
    internal static double dxu;
    internal static double dxw;
    internal static unsafe EventPlanner.CEventList* eventList;
    internal static unsafe EventPlanner.CFamilyList* familyList;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void free(void* p0);
    internal static bool isPrintDialogOpen;
    [DllImport("kernel32.dll")]
    internal static extern unsafe int lstrlenA(sbyte* p0);
    internal static int lza;
    internal static bool m_bOpenCopy;
    [DllImport("msvcrt.dll")]
    internal static extern unsafe void* malloc(uint p0);
    [DllImport("msvcrt.dll")]
    internal static extern unsafe void memmove_s(void* p0, uint p1, void* p2, uint p3);
    internal static int mmk;
    internal static bool mrc;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ngc(boost.detail.sp_counted_base* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ngh(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ngi(std._Iterator_base_aux* p0, std._Container_base_aux* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe nint ngj(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ngk(std._Iterator_base_aux* p0, std._Iterator_base_aux* p1);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ngl(std._Iterator_base_aux* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void nhx(std.ColorVector* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint nio(std.ColorVector* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void njn(std.ColorIteratorBase* p0, typ_Color* p1, std._Container_base_aux* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe WindowHandle* nlm(CWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void nls(CObject* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void nlw(CObject* p0, CArchive* p1);
    internal static unsafe EventPlanner.CPersonList* personList;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void pkh(std.LdHolder* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MailMergeDocumentOp.MailMergeTag* pom(MailMergeDocumentOp.MailMergeTag* p0, MailMergeDocumentOp.MailMergeTag* p1, MailMergeDocumentOp.MailMergeTag* p2, std.TagAllocator* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void prc(std.PointerRotator* p0, std.PointerRotator* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void prh(std.PointerReverser* p0, std.PointerReverser* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int pye(CArchive* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qbf(PAPERSTOCK_INFO* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qbj(std.mu* p0, std.mu* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int qbk(std.mu* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qbn(std.PointerAssigner* p0, std.PointerAssigner* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qbo(std.PointerAssigner* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qcg(std.PointerExchanger* p0, std.PointerExchanger* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CPoint* qeu(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe PAPERSTOCK_INFO* qez(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CPoint* qfa(std.mr p0, std.mr p1, CPoint* p2, std.PointerExchanger* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CPoint* qff(CPoint* p0, CPoint* p1, CPoint* p2, std.PointerExchanger* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe PAPERSTOCK_INFO* qfg(std.ms p0, std.ms p1, PAPERSTOCK_INFO* p2, std.PointerFiller* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe PAPERSTOCK_INFO* qfl(PAPERSTOCK_INFO* p0, PAPERSTOCK_INFO* p1, PAPERSTOCK_INFO* p2, std.PointerFiller* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CPoint* qfo(CPoint* p0, CPoint* p1, CPoint* p2, std.PointerExchanger* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe PAPERSTOCK_INFO* qfs(PAPERSTOCK_INFO* p0, PAPERSTOCK_INFO* p1, PAPERSTOCK_INFO* p2, std.PointerFiller* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qgp(CPoint* p0, CPoint* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qgr(PAPERSTOCK_INFO* p0, PAPERSTOCK_INFO* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* qhi();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qij(CWnd* p0, uint p1, uint p2, int p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* qjc();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qkf(pa_Report* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qmz(std.gy* p0, doc_CommandController* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qne(std.of* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void qnl();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.oa* qnz(uint p0, std.oa* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* qof();
    internal static unsafe EventPlanner.CReminderList* reminderList;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int rpr(doc_DocDocument* p0, PAPERSTOCK_INFO* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void rqh(std.ot* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void rqx();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void rri(BrokerGuid* p0, uint p1, BrokerGuid* p2, CopyableRefOl* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe BrokerGuid* rrk(uint p0, BrokerGuid* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe BrokerGuid* rrr(BrokerGuid* p0, BrokerGuid* p1, BrokerGuid* p2, CopyableRefOl* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void rsb(BrokerGuid* p0, BrokerGuid* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe BrokerGuid* rse(BrokerGuid* p0, BrokerGuid* p1, BrokerGuid* p2, CopyableRefOl* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int rsz(std.DataSourceSizeView* p0);
    internal static cui_RulerControl.Unit rulerUnit;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void scw(std.NodeHeader* p0);
    internal static bool snapEnabled;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe eff_ColorEffectBroker* tgt(ColorBrokerId* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe eff_ColorCustom* tgu(CustomColorId* p0);
    internal static int viewShowMode;
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vij(std.ListContainer2* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vir(std.SetContainer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vje(std.MapContainer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vkz(std.NodeHolderJ* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vlc(std.ListContainer2.const_iterator* p0, std.ListNodeTypeA._Node* p1, std.ListContainer2* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vlr(std.NodeHolderK* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vlu(std.SetContainer.const_iterator* p0, std.SetNodeType._Node* p1, std.SetContainer* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vmd(std.MapContainer* p0, std.MapContainer* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vnb(std.tv* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vnd(std.SiIterator* p0, std.sd* p1, std._Container_base_aux* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.sd* vne(std.SiIterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vnf(std.RtIterator* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool vng(std.RtIterator* p0, std.RtIterator* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vnh(std.ListIteratorBase* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vni(std.SetIteratorBase* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.ListNodeTypeA._Node** vnn(std.ListNodeTypeA._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.ListValueRef* vno(std.ListNodeTypeA._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.ListNodeTypeA._Node* vns(std.ListContainer2* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vnt(std.ListContainer2* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vob(std.ListContainer2.const_iterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.SetNodeType._Node** vod(std.SetNodeType._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.SetValueRef* voe(std.SetNodeType._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.SetNodeType._Node* voi(std.SetContainer* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void voq(std.SetContainer.const_iterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vor(std.SetContainer.const_iterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.MapNodeType._Node** vot(std.MapNodeType._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* vou(std.MapNodeType._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vpi(std.MapContainer.const_iterator* p0, std.MapNodeType._Node* p1, std.MapContainer* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vpj(std.MapContainer.const_iterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vpk(std.MapContainer.const_iterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vsc(int* p0, uint p1, int* p2, std.PointerRelocator* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe byte* vwv(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe byte* vwv(std.vl._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vwx(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vwx(std.vl._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vwy(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vwy(std.vl._Node* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vxb(std.TreeContainer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vxc(std.TreeContainer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vxz(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int* vyf(std.TreeContainer* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void vyj(std.NodeAllocator* p0, std.vl._Node* p1, uint p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.vl._Node* wam(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MailMergeDocumentOp.MailMergeTag* wat(MailMergeDocumentOp.MailMergeTag* p0, MailMergeDocumentOp.MailMergeTag* p1, MailMergeDocumentOp.MailMergeTag* p2, std.TagAllocator* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe tagPOINT* wax(tagPOINT* p0, tagPOINT* p1, tagPOINT* p2, std.CopyableRefVg* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void wbj(tagPOINT* p0, tagPOINT* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe tagPOINT* wbm(tagPOINT* p0, tagPOINT* p1, tagPOINT* p2, std.CopyableRefVg* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe mre_ResourceBroker* xen(ResourceBrokerId* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe mre_ColorTable* xeo(ColorTableId* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe eff_ColorEffect* xep(ColorEffectId* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* xgt();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int xhu(CDC* p0, ATL.AtlSlot* p1, tagRECT* p2, uint p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe AFX_MSGMAP* xia();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xin(PhotoFramePreviewWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xji(PhotoFramePreviewWnd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe pf_Editor* xjs(std.EditorHolder* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xkk(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xlt(std.TreeContainer2* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xmf(std.NodeHandle* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int xmz(std.TreeContainer2* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.TreeNodeBase._Node* xnx(uint p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xoi(PreviewDocumentHelper* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xpp(ATL.AtlObject* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xpq(ATL.AtlString* p0, char* p1, uint p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xri(ATL.AtlChildData* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xrj(sbyte* p0, sbyte* p1, int p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xrt(char* p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xui(boost.detail.sp_counted_base* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xuv(boost.yu* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xwe(DoubleRatio* p0, DoubleRatio* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xxe(boost.yu* p0, boost.yu* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xyg(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xyh(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xyi(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xyk(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xyn(boost.yu* p0, boost.yu* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe boost.yu* xyr(boost.yu* p0, boost.yu* p1, boost.yu* p2, std.NativeHandleThree* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void xyy(eml_EcardData* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yak(std.zq* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yaq();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yba(eml_EcardFaceData* p0, uint p1, eml_EcardFaceData* p2, std.NativeHandleFour* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ybb(eml_EcardFaceData* p0, eml_EcardFaceData* p1, std.NativeHandleFour* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe eml_EcardFaceData* ybg(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe eml_EcardFaceData* ybm(eml_EcardFaceData* p0, eml_EcardFaceData* p1, eml_EcardFaceData* p2, std.NativeHandleFour* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ybv(eml_EcardFaceData* p0, eml_EcardFaceData* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe eml_EcardFaceData* yby(eml_EcardFaceData* p0, eml_EcardFaceData* p1, eml_EcardFaceData* p2, std.NativeHandleFour* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ycc(eml_EcardFaceData* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int yco(eml_EcardSoundData* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ydq(mai_SimpleMAPI* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ydt(mai_SimpleMAPI* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yeg(std.aac* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yel();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yev(FaceHandle* p0, uint p1, FaceHandle* p2, std.NativeHandleFive* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yew(FaceHandle* p0, FaceHandle* p1, std.NativeHandleFive* p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe FaceHandle* yfb(uint p0, int p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe FaceHandle* yfe(FaceHandle* p0, FaceHandle* p1, FaceHandle* p2, std.NativeHandleFive* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yfo(FaceHandle* p0, FaceHandle* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe FaceHandle* yfr(FaceHandle* p0, FaceHandle* p1, FaceHandle* p2, std.NativeHandleFive* p3);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yub(umm_MergeOperator* p0, umm_MergeOperator* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yuw(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yvm(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ywf(int p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ywl(umm_ReplaceTagsOperator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ywq(umm_ReplaceTagsOperator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yxa(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yxr(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void yys(CArchive* p0, AtlSlot* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint yzh(uint p0, uint p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zah(EventPlanner.EngineData* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool zaj();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zbl(CArchive* p0, ushort* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zbm(CArchive* p0, ushort p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zgn(ack* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zhg(std.adh* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool zhk(std.aco.const_iterator* p0, std.aco.const_iterator* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zhl(std.aco.const_iterator* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe uint zhn(acr* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zhq(std.adi* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zhr(std.adj* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe TreeNodes._Node* zht(TreeList* p0, tbl_PropertyName* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe tbl_PropertyName* zhu(TreeValue* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe std.acy._Node** zhw(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe acq* zhz(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zkv(void* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zky(typ_String* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zla(typ_String* p0, typ_String* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zlb(typ_String* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool zlc(ATL.dd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int znq(CWinApp* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zns(CWinApp* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void znw(AtlSlot* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe CWinApp* zof();
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zoi(AtlSlot* p0, void* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* zot(dd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zou(typ_GUID* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zov(AtlSlot* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int zpa(dd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zub(typ_Subject* p0, typ_Observer* p1);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void zur(ATL.dd* p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int zxa(AtlSlot* p0, char* p1);
}

public partial struct app_DocumentWindow
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void UpdateSelectInfo(vcw_ViewContext* p0, void* p1);
}

public partial struct doc_CommandController
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe doc_DocDocument* GetDocument(doc_CommandController* p0);
}

public partial struct uip_OptionsProfile
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe double converter(int p0);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int options_profile_unit();
}

public partial struct vcw_BasicTextView
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe vcw_WrapView* GetWrapView(vcw_TextView* p0);
}

public partial struct vcw_TextWrapView
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe int GetOffscreenWindowHandle(vcw_WrapView* p0);
}

public partial struct vcw_ViewContext
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void CenterAllObjects(vcw_ViewContext* p0, int p1, bool p2);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe vcw_ViewVars* GetViewVariables(vcw_ViewContext* p0);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool PromptOpenCustomColorConfig(vcw_ViewContext* p0, ref System.Collections.Generic.List<MonetData.Struct.CustomColorSurfaceDesc> p1);
}

public partial struct vcw_ViewVars
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe vcw_TextView* GetTextView(vcw_ViewVars* p0);
}

