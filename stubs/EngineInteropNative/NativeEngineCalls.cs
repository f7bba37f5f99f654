// Stand-in declarations for the native engine and spell-engine calls behind the parts of EngineInterop's
// partial classes that were missing (window creation of the HwndHosts, print documents, controller queries,
// the spell-check run). They live in the native engine image and the spell engine's library.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MonetData.Struct;

internal partial class Module1
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe app_BasicView* CreateBasicView(WindowHandle* hWndParent);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MonetPreviewWnd* CreatePreviewWnd(WindowHandle* hWndParent, doc_DocDocument* pRealDoc, int previewType);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe MonetPrintPreviewView* CreatePrintPreviewView(WindowHandle* hWndParent, app_BasicView* pView);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe PhotoFramePreviewWnd* CreatePhotoFramePreviewWnd(WindowHandle* hWndParent, doc_DocDocument* pRealDoc);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DeleteDocDocument(doc_DocDocument* pDoc);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe PrintDocument* CreatePrintDocument(app_BasicDocument* pOrigDoc);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void DeletePrintDocument(PrintDocument* pPrintDoc);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SavePrintSettingToOriginDoc(PrintDocument* pPrintDoc, app_BasicDocument* pOrigDoc);

    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void ResetTextIterator(prs_PersistentObjectIterator* pIterator);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe typ_String* NextSpellCheckText(doc_CommandController* pController, prs_PersistentObjectIterator* pIterator);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void SetSpellCheckText(doc_CommandController* pController, prs_PersistentObjectIterator* pIterator, char* pText);

    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_OpenBlock(short sid, char* block, int blkLen, int blkSz, short copyBlock);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_CheckBlock(short sid, short blkId, char* errWord, short errWordSz, char* otherWord, short otherWordSz);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_GetBlockWord(short sid, short blkId, char* word, short wordSz);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_ReplaceBlockWord(short sid, short blkId, char* word);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_AddToLex(short sid, short lexId, char* word, short action, char* otherWord);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_Suggest(short sid, char* word, short depth, char* suggBfr, int suggBfrSz, short* scores, short scoreSz);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_GetBlockInfo(short sid, short blkId, int* blkLen, int* blkSz, int* curPos, int* wordCount);
    [DllImport("ssce5532.dll", CharSet = CharSet.Unicode)]
    internal static extern unsafe short SSCE_GetBlock(short sid, short blkId, char* blk, int blkSz);
}

public partial struct vcw_ViewContext
{
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CanCenter(vcw_ViewContext* pContext);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CanAlign(vcw_ViewContext* pContext);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CanBringToFront(vcw_ViewContext* pContext);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CanSendToBack(vcw_ViewContext* pContext);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void EndPhotoFrameEditing(vcw_ViewContext* pContext, [MarshalAs(UnmanagedType.U1)] bool bCommit);
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe void* GetSelectedImageData(vcw_ViewContext* pContext);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ApplyCustomColorEffect(vcw_ViewContext* pContext, List<CustomColorSurfaceDesc> surfaceList);
}

public partial struct doc_CommandController
{
    [DllImport(NativeLibrary.Engine)]
    internal static extern unsafe vcw_ViewContext* GetViewContext(doc_CommandController* pController);
    [DllImport(NativeLibrary.Engine)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CanEditCanvasDimensions(doc_CommandController* pController);
}
