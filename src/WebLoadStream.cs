/*
 * Accumulates a single download of known size into a growable byte buffer, filled by repeated Read
 * calls and written out with SaveAs once complete.
 */
using UnityEngine;
using System;
using System.IO;

public class WebLoadStream
{
    public int Size
    {
        get { return _size; }
        // Grows but never shrinks: Size 5000 replaces the 1024-byte buffer, while Size 500 keeps
        // it and uses only its first 500 bytes.
        set
        {
            _size = value;
            if (value > _mem.Length)
            {
                _mem = new byte[_size];
            }
        }
    }
    private int _loadedLength;//缓冲区数据流长度
    private int _size;//数据流总大小
    private byte[] _mem;//缓冲区

    public WebLoadStream(int bufferSize)
    {
        _mem = new byte[bufferSize];
    }

    public bool IsComplete
    {
        get
        {
            return Size == _loadedLength;
        }
    }

    public void Reset()
    {
        _loadedLength = 0;
    }
    public void Read(Stream stream)
    {
        if (_size == _loadedLength)
            return;
        // Reads at most the remaining bytes at the current offset; with Size 5000 and 1200 loaded,
        // up to 3800 bytes go to offset 1200.
        _loadedLength += stream.Read(_mem, _loadedLength, _size - _loadedLength);
    }

    public void SaveAs(string path, DateTime modifiedTime)
    {
        try
        {
            using (FileStream wStream = File.Create(path, Size))
            {
                wStream.Write(_mem, 0, _loadedLength);
                wStream.Flush();
                wStream.Close();
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("=====================------------------------SaveAs File FileStream Erro:" + e.Message);
        }
    }
}
