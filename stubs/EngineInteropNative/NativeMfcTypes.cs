// Stand-in for the native MFC classes (CWnd, CView, CDocument, CDC, ...) that EngineInterop handles
// only through pointers. The real ones live in the native engine image.
// Empty structs (the code passes them around as pointers and reads fields by offset), and the nested enums it
// casts to and from int.

public partial struct AFX_CLASSINIT { }
public partial struct AFX_EXCEPTION_LINK { }
public partial struct AFX_MSGMAP { }
public partial struct CArchive { }
public partial struct CBitmap { }
public partial struct CBrush { }
public partial struct CButton { }
public partial struct CCommonDialog { }
public partial struct CCreateContext { }
public partial struct CDC { }
public partial struct CDataBase { }
public partial struct CDataExchange { }
public partial struct CDialog { }
public partial struct CDocument { }
public partial struct CException { }
public partial struct CFileStatus { }
public partial struct CGdiObject { }
public partial struct CMDIChildWnd { }
public partial struct CMapWordToOb { }
public partial struct CMenu { }
public partial struct CObList
{
    public partial struct CNode { }
}
public partial struct CObject { }
public partial struct COleDropTarget { }
public partial struct COleVariant { }
public partial struct CPoint { }
public partial struct CPrintDialog { }
public partial struct CPrintInfo { }
public partial struct CPrintPreviewState { }
public partial struct CRect { }
public partial struct CRgn { }
public partial struct CRuntimeClass { }
public partial struct CScrollBar { }
public partial struct CSize { }
public partial struct CToolTipCtrl { }
public partial struct CView { }
public partial struct CWinApp { }
public partial struct CWnd { }
public partial struct CWordArray { }
public partial struct __POSITION { }
