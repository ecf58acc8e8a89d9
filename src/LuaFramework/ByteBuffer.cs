/*
 * Wraps a memory stream in a writer for outgoing messages or a reader for incoming ones. The
 * constructor decides which one exists, so a buffer created empty can only be written and one
 * created from bytes can only be read.
 */
using System.IO;

namespace LuaFramework {
    /// <summary>
    /// A message's bytes, written or read in little-endian order.
    /// </summary>
    public class ByteBuffer {
        MemoryStream stream;
        BinaryWriter writer;
        BinaryReader reader;

        public ByteBuffer() {
            stream = new MemoryStream();
            writer = new BinaryWriter(stream);
        }

        public ByteBuffer(byte[] data) {
            stream = new MemoryStream(data);
            reader = new BinaryReader(stream);
        }

        public void WriteShort(short v) {
            writer.Write(v);
        }

        public void WriteLong(long v) {
            writer.Write(v);
        }

        public short ReadShort() {
            return reader.ReadInt16();
        }

        public byte[] ToBytes() {
            // The flush pushes any bytes the writer still holds into the stream before the stream
            // is copied.
            writer.Flush();
            return stream.ToArray();
        }
    }
}
