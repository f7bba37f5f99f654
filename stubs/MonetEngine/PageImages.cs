// Stand-in for the engine's renderer: pictures of pages and documents are blank (white) images
// of the page's size, since the native renderer is not here. Writes them as JPEG, PNG or GIF.
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MonetEngine
{
    internal static class PageImages
    {
        public const double Dpi = 96.0;

        public static BitmapSource Blank(int width, int height)
        {
            if (width < 1) width = 1;
            if (height < 1) height = 1;
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            for (int i = 0; i < pixels.Length; i++)
                pixels[i] = 0xFF;
            BitmapSource bitmap = BitmapSource.Create(width, height, Dpi, Dpi, PixelFormats.Bgra32, null, pixels, stride);
            bitmap.Freeze();
            return bitmap;
        }

        public static BitmapSource BlankPage(MonetDocument document)
        {
            return Blank((int)(document.PageWidth * Dpi), (int)(document.PageHeight * Dpi));
        }

        public static void Write(BitmapEncoder encoder, IEnumerable<BitmapSource> frames, string path)
        {
            foreach (BitmapSource frame in frames)
                encoder.Frames.Add(BitmapFrame.Create(frame));
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                encoder.Save(stream);
        }

        public static void WriteJpeg(BitmapSource image, string path)
        {
            Write(new JpegBitmapEncoder(), new[] { image }, path);
        }

        public static void WritePng(BitmapSource image, string path)
        {
            Write(new PngBitmapEncoder(), new[] { image }, path);
        }

        // The engine keeps pasted and scanned pictures as files of its own.
        public static string WriteTempPng(BitmapSource image)
        {
            string path = TempPath(".png");
            WritePng(image, path);
            return path;
        }

        // A picture handed over as a file is copied to a file of the engine's own, since the caller
        // may delete its file; the given path is kept when it can't be copied.
        public static string CopyToTemp(string fileName)
        {
            try
            {
                string path = TempPath(Path.GetExtension(fileName));
                File.Copy(fileName, path);
                return path;
            }
            catch (System.Exception)
            {
                return fileName;
            }
        }

        private static string TempPath(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "MonetEngine_" + System.Guid.NewGuid().ToString("N") + extension);
        }

        public static BitmapSource Load(string path)
        {
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new System.Uri(Path.GetFullPath(path));
            image.EndInit();
            image.Freeze();
            return image;
        }
    }
}
