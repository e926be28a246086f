using System.IO;
using System.Text;

/// <summary>
/// Reads the header of the packed table file (DB/xmlData). No writer of that file is in this
/// tree, so the format is set here: an int is 4 bytes little-endian, a string is its UTF-8 byte
/// count as such an int followed by the bytes.
/// </summary>
public class ByteBuffer
{
    private BinaryReader mReader;

    public ByteBuffer(byte[] data)
    {
        mReader = new BinaryReader(new MemoryStream(data));
    }

    public int ReadInt()
    {
        return mReader.ReadInt32();
    }

    public string ReadString()
    {
        int len = ReadInt();
        return Encoding.UTF8.GetString(mReader.ReadBytes(len));
    }

    public void Close()
    {
        if (mReader != null)
        {
            mReader.Close();
        }
        mReader = null;
    }
}
