using System.IO;

internal sealed class StreamUtil
{
    public StreamUtil()
    {
    }
    public static byte[] ReadAllBytes(Stream stream)
    {
        byte[] bytes = new byte[32768];
        int read;
        byte[] bytes2;
        using (MemoryStream MemoryStream = new MemoryStream())
        {
            while (true)
            {
                read = stream.Read(bytes, 0, bytes.Length);
                if (read <= 0)
                {
                    bytes2 = MemoryStream.ToArray();
                    break;
                }
                MemoryStream.Write(bytes, 0, read);
            }
        }
        return bytes2;
    }

}
