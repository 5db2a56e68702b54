/*
 * Holds a fixed 12-byte message header of package length, command id and sequence number, and
 * converts it to and from bytes in that order.
 */
using System;
using System.Text;
using System.IO;
using csproto;


public class CSMsgHead
{
    public uint PkgLength;
    public int CmdID;
    public uint MsgSeq;

    /// <summary>
    /// Reads the three fields from the start of buf in order, as little-endian values; ver is not
    /// used, the result is always 0, and a buffer shorter than 12 bytes makes the reads throw.
    /// </summary>
    public int unpack(byte[] buf, int ver)
    {
        MemoryStream ms = new MemoryStream(buf);
        BinaryReader br = new BinaryReader(ms);

        PkgLength = br.ReadUInt32();
        CmdID = br.ReadInt32();
        MsgSeq = br.ReadUInt32();

        return 0;
    }

    public byte[] ToByte()
    {
        byte[] pkgLengthByte    = BitConverter.GetBytes(PkgLength);
        byte[] cmdIDByte        = BitConverter.GetBytes(CmdID);
        byte[] msgSeqByte       = BitConverter.GetBytes(MsgSeq);

        // Each field is 4 bytes, so the header is 12 bytes: length at offset 0, command at 4,
        // sequence at 8.
        byte[] total_buffer     = new Byte[pkgLengthByte.Length + cmdIDByte.Length + msgSeqByte.Length];

        Buffer.BlockCopy(pkgLengthByte, 0, total_buffer, 0, pkgLengthByte.Length);
        Buffer.BlockCopy(cmdIDByte, 0, total_buffer, pkgLengthByte.Length, cmdIDByte.Length);
        Buffer.BlockCopy(msgSeqByte, 0, total_buffer, pkgLengthByte.Length + cmdIDByte.Length, msgSeqByte.Length);

        return total_buffer;
    }
}
