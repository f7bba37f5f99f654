using System.IO;
using System.Linq;
using System.Text;
using AexReader;
using CloudStore;
using ContentManagement.Cloud;
using Xunit;

namespace Backend.Tests.ContentManagement
{
    public class ArchiveAndCloudTests
    {
        private static readonly byte[] Picture = Encoding.ASCII.GetBytes("BM picture data picture data picture data");
        private static readonly byte[] Layout = Encoding.ASCII.GetBytes("layout");

        [Fact]
        public void ArchiveRecordsAndThumbnailsAreExtractedByIndex()
        {
            using (TempFolder tmp = new TempFolder())
            {
                string lax = tmp.Archive("Cards.lax", ("Plain.lyt", Layout, false), ("Photo.bmp", Picture, true));

                Assert.True(AexProcessor.ExtractImage(lax, 1, tmp["photo.out"]));
                Assert.Equal(Picture, File.ReadAllBytes(tmp["photo.out"]));
                Assert.False(AexProcessor.ExtractImage(lax, 2, tmp["none.out"]));
                Assert.Equal(new byte[] { 1 }, AexProcessor.ExtractThumbnailData(lax, 0, 1));
                Assert.Equal(new byte[] { 2, 2 }, AexProcessor.ExtractThumbnailData(lax, 0, 2));
                Assert.Null(AexProcessor.ExtractThumbnailData(lax, 5, 2));
                Assert.False(AexProcessor.ExtractImage(tmp["missing.lax"], 0, tmp["none.out"]));
            }
        }

        [Fact]
        public void CloudStorageIsExtractedFromArchivesAndUploadedToTheStore()
        {
            using (TempFolder tmp = new TempFolder())
            {
                tmp.Archive("content/Cards/Birthday.lax", ("Party.lyt", Layout, true), ("Photo.bmp", Picture, true));
                ProgressIndicator extracted = new ProgressIndicator();

                new BuildCloudStorage(tmp["content"], ".lax", tmp["extract"], null).Build(extracted);

                string folder = tmp["extract/Cards/Birthday"];
                Assert.Equal(1, extracted.Handled);
                Assert.Equal(Picture, File.ReadAllBytes(Path.Combine(folder, "Photo.bmp")));
                Assert.Equal(tmp.Zlib(Layout), File.ReadAllBytes(Path.Combine(folder, "Party.lyt.zip")));
                Assert.Equal(new byte[] { 2, 2 }, File.ReadAllBytes(Path.Combine(folder, "Party.lyt.thumb")));

                LocalCloudStore store = new LocalCloudStore(tmp["cloud"]);
                Upload2CloudHelper helper = new Upload2CloudHelper(store, 7, "Cards", "content", 2);
                ProgressIndicator uploaded = new ProgressIndicator();

                Assert.True(UploadFiles2Cloud.Upload(uploaded, helper, tmp["extract"], "*.*", 2));
                Assert.Equal(4, uploaded.Handled);
                Assert.Empty(Directory.GetFiles(tmp["extract"], "*", SearchOption.AllDirectories));
                Assert.Equal(Picture, File.ReadAllBytes(tmp["cloud/7/Cards/content/Cards/Birthday/Photo.bmp"]));
                Assert.Equal(4, Directory.GetFiles(tmp["cloud/7/Cards/content/Cards/Birthday"]).Length);
                Assert.False(UploadFiles2Cloud.Upload(new ProgressIndicator(), helper, tmp["gone"], "*.*", 1));

                // The helper logs to the Personal folder (the file system root where there is none).
                string logFolder = Path.GetDirectoryName(Path.GetFullPath(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar + "log"));
                foreach (string log in Directory.GetFiles(logFolder, "uploadCloudLog_*.txt"))
                    File.Delete(log);
            }
        }
    }
}
