using System;
using System.Buffers.Binary;
using System.IO;

namespace SanGuo.Protocol
{
    /// <summary>
    /// The head in front of every message on the lobby and game-server sockets.
    /// </summary>
    // Framing (client and server alike): a 12-byte head, little-endian - u16 uMsgID, u16 uMsgType
    // (eMsgType, NETMSG_COMMON = 4 for every game message), u32 uMsgLen (body bytes), u32 uMsgErrno
    // (the result of a reply, 0 = ok; 0 in requests) - then uMsgLen body bytes as
    // CommonFunc.GetMSGStream writes the message (none for a message without body).
    public struct NetMsgHead
    {
        public const int SIZE = 12;

        public ushort uMsgID;
        public ushort uMsgType;
        public uint uMsgLen;
        public uint uMsgErrno;

        public static NetMsgHead Read(byte[] src, int offset)
        {
            NetMsgHead head = new NetMsgHead();
            head.uMsgID = BinaryPrimitives.ReadUInt16LittleEndian(src.AsSpan(offset));
            head.uMsgType = BinaryPrimitives.ReadUInt16LittleEndian(src.AsSpan(offset + 2));
            head.uMsgLen = BinaryPrimitives.ReadUInt32LittleEndian(src.AsSpan(offset + 4));
            head.uMsgErrno = BinaryPrimitives.ReadUInt32LittleEndian(src.AsSpan(offset + 8));
            return head;
        }

        public void Write(byte[] dest, int offset)
        {
            BinaryPrimitives.WriteUInt16LittleEndian(dest.AsSpan(offset), uMsgID);
            BinaryPrimitives.WriteUInt16LittleEndian(dest.AsSpan(offset + 2), uMsgType);
            BinaryPrimitives.WriteUInt32LittleEndian(dest.AsSpan(offset + 4), uMsgLen);
            BinaryPrimitives.WriteUInt32LittleEndian(dest.AsSpan(offset + 8), uMsgErrno);
        }

        /// <summary>
        /// One whole frame: the head for msgId, msgType and errno, then the bytes of body (null for
        /// none).
        /// </summary>
        public static byte[] Pack(int msgId, int msgType, uint errno, MemoryStream body)
        {
            byte[] bytes = body != null ? body.ToArray() : new byte[0];
            NetMsgHead head = new NetMsgHead();
            head.uMsgID = (ushort)msgId;
            head.uMsgType = (ushort)msgType;
            head.uMsgLen = (uint)bytes.Length;
            head.uMsgErrno = errno;
            byte[] frame = new byte[SIZE + bytes.Length];
            head.Write(frame, 0);
            Buffer.BlockCopy(bytes, 0, frame, SIZE, bytes.Length);
            return frame;
        }
    }
}
