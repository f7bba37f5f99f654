// Stand-in for the content cloud store (the server behind ContentManagement.Cloud.IUpload2Cloud), which can't be had
// here. Uploaded files are kept in a local folder, under <folder>/<product id>/<product line>/<app path>. The folder
// is the setting CLOUD_STORE_FOLDER (an environment variable), else "CloudStore" in the temp folder.
using System;
using System.IO;
using ContentManagement.Cloud;

namespace CloudStore
{
    public class LocalCloudStore : IUpload2Cloud
    {
        public const string FolderSetting = "CLOUD_STORE_FOLDER";

        public string Folder { get; private set; }

        public LocalCloudStore()
            : this(Environment.GetEnvironmentVariable(FolderSetting))
        {
        }

        public LocalCloudStore(string folder)
        {
            Folder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "CloudStore") : folder);
        }

        public string GetWebURL()
        {
            return new Uri(Folder + Path.DirectorySeparatorChar).AbsoluteUri;
        }

        public bool InitializeCloud(int productID, string productLine)
        {
            Directory.CreateDirectory(ProductFolder(productID, productLine));
            return true;
        }

        /// <summary>
        /// Stores data at sAppPath (parts split on '\' or '/') under the product's folder. A path
        /// that is empty or leads out of that folder is refused.
        /// </summary>
        public bool UploadContentFile(int productID, string productLine, string sAppPath, byte[] data)
        {
            string root = ProductFolder(productID, productLine);
            string[] parts = (sAppPath ?? string.Empty).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return false;
            string target = Path.GetFullPath(Path.Combine(root, Path.Combine(parts)));
            if (!target.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                return false;
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllBytes(target, data ?? new byte[0]);
            return true;
        }

        private string ProductFolder(int productID, string productLine)
        {
            return Path.Combine(Folder, productID.ToString(), productLine ?? string.Empty);
        }
    }
}
