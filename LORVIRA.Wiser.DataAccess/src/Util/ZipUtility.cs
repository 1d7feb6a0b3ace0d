/*
 * Converts strings to deflate-compressed UTF-8 bytes and back, using SharpZipLib streams over
 * in-memory buffers; DecompressString expects bytes produced by CompressData.
 */
using System;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace LORVIRA.Wiser.DataAccess.Util
{
    public class ZipUtility
    {

        public ZipUtility()
        {
        }

        public static byte[] CompressData(string data)
        {
            try
            {
                // convert the string to bytes
                byte[] docByteArray = System.Text.Encoding.UTF8.GetBytes(data);

                // setup a stream for the bytes
                MemoryStream memStream = new MemoryStream();
                // The deflater must be closed before memStream.ToArray is read, because closing
                // writes the final compressed block; reading earlier would return incomplete data.
                Stream outStream = new DeflaterOutputStream(memStream);

                // store the bytes
                outStream.Write(docByteArray, 0, docByteArray.Length);

                // close the stream
                outStream.Close();

                // return the results
                return memStream.ToArray();
            }

            catch (Exception ex)
            {
                throw new DataAccessException("Error compressing the data!",
                    ex);
            }
        }


        public static string DecompressString(byte[] data)
        {
            StringBuilder strBuilder = new StringBuilder();
            int totalLength = 0;
            byte[] buffer = new byte[4096];
            Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
            // Sized to the most characters that 4096 bytes can decode to, so GetChars never
            // overruns it.
            char[] chars = new char[System.Text.Encoding.UTF8.GetMaxCharCount(buffer.Length)];

            Stream sInput = new InflaterInputStream(new MemoryStream(data));

            try
            {
                while (true)
                {
                    int size = sInput.Read(buffer, 0, buffer.Length);
                    if (size <= 0)
                        break;

                    totalLength += size;
                    // The same Decoder is kept across reads, so a multi-byte character split
                    // between chunks is held back and emitted on the next call. For example, a
                    // 3-byte character with 2 bytes at the end of one read yields its char once
                    // the third byte arrives.
                    int charCount = decoder.GetChars(buffer, 0, size, chars, 0);
                    strBuilder.Append(chars, 0, charCount);
                }

                sInput.Close();
                return strBuilder.ToString();
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error decompressing the data!",
                    ex);
            }

        }


    }
}
