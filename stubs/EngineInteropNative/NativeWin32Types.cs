// Stand-in for the Win32 SDK / CRT structures that EngineInterop handles only through pointers.
// Empty structs (the code passes them around as pointers and reads fields by offset), and the nested enums it
// casts to and from int.

public partial struct HBRUSH__ { }
public partial struct HDC__ { }
public partial struct HINSTANCE__ { }
public partial struct HMENU__ { }
public partial struct HRGN__ { }
public partial struct MapiRecipDesc { }
public partial struct WindowHandle { }
public partial struct _DOCINFOW { }
public partial struct _GUID { }
public partial struct _devicemodeW { }
public partial struct tagCREATESTRUCTW { }
public partial struct tagDEVNAMES { }
public partial struct tagMSG { }
public partial struct tagNCCALCSIZE_PARAMS { }
public partial struct tagPOINT { }
public partial struct tagRECT { }
public partial struct tagVARIANT { }
public partial struct type_info { }
