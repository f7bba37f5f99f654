// Stand-in shapes for the Win32/MFC structures that EngineInterop passes by value to native code (POINT
// and MFC's CPoint, which is a POINT): two 32-bit coordinates, as in the Win32 SDK.
public partial struct tagPOINT
{
    public int x;
    public int y;
}

public partial struct CPoint
{
    public int x;
    public int y;
}
