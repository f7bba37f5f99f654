using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    /// <summary>
    /// The program's zlib helper: compresses and inflates whole files (catalogue .cti files) and
    /// archive entries in the zlib format (RFC 1950): a two-byte header, deflate data, and the
    /// Adler-32 checksum of the inflated bytes.
    /// </summary>
    public static class ZlibHelper
    {
        public static void CompressFile(string srcPath, string dstPath)
        {
            byte[] data = File.ReadAllBytes(srcPath);
            File.WriteAllBytes(dstPath, Compress(data));
        }

        /// <summary>
        /// Inflates srcPath into dstPath. Returns false, leaving dstPath as it was, when the source
        /// is missing or is not whole zlib data.
        /// </summary>
        public static bool UnCompressFile(string srcPath, string dstPath)
        {
            try
            {
                if (!File.Exists(srcPath))
                    return false;
                byte[] data = UnCompress(File.ReadAllBytes(srcPath));
                if (data == null)
                    return false;
                File.WriteAllBytes(dstPath, data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Inflates data into the file dstPath; returns false when data is not whole zlib data.
        /// </summary>
        public static bool UnCompressData(byte[] data, string dstPath)
        {
            byte[] raw = UnCompress(data);
            if (raw == null)
                return false;
            File.WriteAllBytes(dstPath, raw);
            return true;
        }

        internal static byte[] Compress(byte[] data)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // CMF 0x78: deflate with a 32K window; FLG 0x9C: default level, header check bits.
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                uint adler = Adler32(data);
                output.WriteByte((byte)(adler >> 24));
                output.WriteByte((byte)(adler >> 16));
                output.WriteByte((byte)(adler >> 8));
                output.WriteByte((byte)adler);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Returns the inflated bytes, or null when the header, the deflate data or the checksum is
        /// wrong.
        /// </summary>
        internal static byte[] UnCompress(byte[] data)
        {
            if (data == null || data.Length < 6)
                return null;
            int cmf = data[0];
            int flg = data[1];
            // Deflate method, a window of at most 32K, a valid check value, no preset dictionary.
            if ((cmf & 0x0F) != 8 || (cmf >> 4) > 7 || ((cmf << 8) | flg) % 31 != 0 || (flg & 0x20) != 0)
                return null;
            try
            {
                byte[] raw;
                using (MemoryStream input = new MemoryStream(data, 2, data.Length - 6))
                using (DeflateStream inflate = new DeflateStream(input, CompressionMode.Decompress))
                using (MemoryStream output = new MemoryStream())
                {
                    inflate.CopyTo(output);
                    raw = output.ToArray();
                }
                int n = data.Length;
                uint expected = ((uint)data[n - 4] << 24) | ((uint)data[n - 3] << 16) | ((uint)data[n - 2] << 8) | data[n - 1];
                return Adler32(raw) == expected ? raw : null;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        private static uint Adler32(byte[] data)
        {
            const uint Mod = 65521;
            uint a = 1, b = 0;
            foreach (byte x in data)
            {
                a = (a + x) % Mod;
                b = (b + a) % Mod;
            }
            return (b << 16) | a;
        }
    }
}
