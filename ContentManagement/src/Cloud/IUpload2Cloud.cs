/*
 * Sets up cloud storage for a product and line, uploads content bytes and gives a web URL.
 */
namespace ContentManagement.Cloud
{
    public interface IUpload2Cloud
    {
        string GetWebURL();
        bool InitializeCloud(int productID, string productLine);
        bool UploadContentFile(int productID, string productLine, string sAppPath, byte[] data);
    }
}
