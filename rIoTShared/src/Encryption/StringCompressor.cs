/*
 * Packs a string into Base64 text and back. CompressString gzips the string's UTF-8 bytes and puts
 * their uncompressed length in front as a 4-byte integer. DecompressString reads that length back
 * to size its output buffer, then inflates the rest. Both are extension methods on string, and a
 * string only round-trips through this pair.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace rIoTShared.Encryption {
    public static class StringCompressor {
        public static string CompressString (this string TheStringToCompress) {
            byte[] TheStringToCompressArray = Encoding.UTF8.GetBytes (TheStringToCompress);
            MemoryStream TheTemporaryStream = new MemoryStream ();
            byte[] TheCompressedByteArray, TheOutputByteArray;

            // leaveOpen keeps the memory stream usable after the gzip stream is disposed.
            // Disposing it at the end of this block is what writes the final compressed block and
            // footer, so the bytes must be read out only after it.
            using (GZipStream TheCompressionStream = new GZipStream (TheTemporaryStream, CompressionMode.Compress, leaveOpen: true)) {
                TheCompressionStream.Write (TheStringToCompressArray, 0, TheStringToCompressArray.Length);
            }
            TheTemporaryStream.Position = 0;
            TheCompressedByteArray = new byte[TheTemporaryStream.Length];
            TheTemporaryStream.Read (TheCompressedByteArray, 0, TheCompressedByteArray.Length);

            // The output is four length bytes in the platform's byte order, then the gzip data.
            // For example, "hello" gives a prefix of 5 followed by its compressed bytes.
            TheOutputByteArray = new byte[TheCompressedByteArray.Length + 4];
            Buffer.BlockCopy (TheCompressedByteArray, 0, TheOutputByteArray, 4, TheCompressedByteArray.Length);
            Buffer.BlockCopy (BitConverter.GetBytes (TheStringToCompressArray.Length), 0, TheOutputByteArray, 0, 4);

            return Convert.ToBase64String (TheOutputByteArray);
        }
        public static string DecompressString (this string TheCompressedString) {
            byte[] TheCompressedByteArray = Convert.FromBase64String (TheCompressedString);
            using (MemoryStream TheTemporaryStream = new MemoryStream ()) {
                // The prefix sizes the output exactly, so an empty input with a prefix of 0
                // decodes to an empty string without any read.
                int TheUncompressedDataLength = BitConverter.ToInt32 (TheCompressedByteArray, 0);
                TheTemporaryStream.Write (TheCompressedByteArray, 4, TheCompressedByteArray.Length - 4);

                byte[] TheDecompressedByteArray = new byte[TheUncompressedDataLength];
                TheTemporaryStream.Position = 0;
                using (GZipStream TheDecompressionStream = new GZipStream (TheTemporaryStream, CompressionMode.Decompress)) {
                    int TheTotalBytesRead = 0, TheBytesRead;
                    // Read may return fewer bytes than asked, so this loops until the buffer is
                    // full or the stream ends. Any bytes left unfilled stay zero.
                    while (TheTotalBytesRead < TheDecompressedByteArray.Length && (TheBytesRead = TheDecompressionStream.Read (TheDecompressedByteArray, TheTotalBytesRead, TheDecompressedByteArray.Length - TheTotalBytesRead)) > 0) {
                        TheTotalBytesRead += TheBytesRead;
                    }
                }
                return Encoding.UTF8.GetString (TheDecompressedByteArray);
            }
        }
    }
   
}
