// Stand-in: the name under which EngineInterop's native functions are imported. In the shipped program they are
// linked into the same mixed-mode image as the managed code; here they are declared against the native engine library.
internal static class NativeLibrary
{
    public const string Engine = "MonetEngine.dll";
}
