/*
 * Content with a download size, progress percentage, readiness flag, download call, cached image
 * path and copying.
 */
namespace ContentManagement.Interface
{
    public interface IEsdContent : ILaxAexContent
    {
        int DownloadSize { get; set; }
        int DownloadPercentage { get; set; }
        bool IsReady { get; }
        bool Download();
        string CachedImagePath { get; }
        void CopyContent(string copyToPath);
    }
}
