/*
 * Copies a stream from its current position to its end into a new byte array, reading 32 KB chunks
 * into a MemoryStream.
 */
using System.IO;

internal sealed class StreamUtil
{
    public StreamUtil()
    {
    }
    public static byte[] ReadAllBytes(Stream stream)
    {
        byte[] buffer = new byte[32768];
        int read;
        using (MemoryStream memory = new MemoryStream())
        {
            while (true)
            {
                read = stream.Read(buffer, 0, buffer.Length);
                // A read of zero or less ends the loop; the stream itself is never closed here.
                if (read <= 0)
                {
                    return memory.ToArray();
                }
                memory.Write(buffer, 0, read);
            }
        }
    }

}
