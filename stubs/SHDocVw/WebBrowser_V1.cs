// Stand-in for SHDocVw.WebBrowser_V1, the COM interface of the Windows browser control (shdocvw/ieframe type
// library). The real one comes from the Windows COM interop assembly; ShareModule only declares a field of it.
namespace SHDocVw
{
    public interface WebBrowser_V1
    {
    }
}
