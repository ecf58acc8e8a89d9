/*
 * Runs one TCP connection whose connect and read callbacks arrive on other threads. Those
 * callbacks only append to a locked event list, and Update drains that list on the thread that
 * calls it. Incoming bytes are cut into length-prefixed frames, and any partial tail waits in
 * pending for the next read. OnRegister must run before the first read, because the read path
 * joins new bytes onto pending.
 */
using System;
using System.Collections.Generic;
using System.Buffers.Binary;
using System.Net.Sockets;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// A socket to the server: frames are a ushort length then the message, whose first short is
    /// its id. Received frames and connect (201), exception (202) and disconnect (204) notices
    /// are posted to NetworkGameManager from Update, on the main thread.
    /// </summary>
    public class SocketClient {
        public const int ConnectId = 201;
        public const int ExceptionId = 202;
        public const int DisconnectId = 204;

        /// <summary>
        /// Kind 1 selects the game server's address and port; any other value selects the main
        /// ones.
        /// </summary>
        int kind;
        TcpClient client;
        NetworkStream stream;
        byte[] pending;
        byte[] readBuf = new byte[8192];
        List<KeyValuePair<int, ByteBuffer>> events = new List<KeyValuePair<int, ByteBuffer>>();

        public SocketClient(int kind) {
            this.kind = kind;
        }

        public void OnRegister() {
            pending = new byte[0];
        }

        public void OnRemove() {
            Close();
        }

        public void SendConnect() {
            // Closes any earlier client first. Its outstanding read then ends, and because that
            // client is no longer the current one it posts no disconnect.
            Close();
            client = new TcpClient();
            client.NoDelay = true;
            string host = kind == 1 ? AppConst.SocketGameAddress : AppConst.SocketAddress;
            int port = kind == 1 ? AppConst.SocketGamePort : AppConst.SocketPort;
            // The client is passed as state, so each callback works on the connection it started
            // with even after SendConnect has replaced it.
            client.BeginConnect(host, port, OnConnect, client);
        }

        void OnConnect(IAsyncResult ar) {
            TcpClient c = (TcpClient)ar.AsyncState;
            try {
                // EndConnect throws when the connection failed, and the catch then posts
                // ExceptionId instead of ConnectId.
                c.EndConnect(ar);
                stream = c.GetStream();
                Post(ConnectId, new ByteBuffer());
                // The first read starts only after the connect notice is queued, so that notice
                // always comes ahead of any received frame.
                stream.BeginRead(readBuf, 0, readBuf.Length, OnRead, c);
            } catch (Exception) {
                Post(ExceptionId, new ByteBuffer());
                c.Close();
            }
        }

        void OnRead(IAsyncResult ar) {
            TcpClient c = (TcpClient)ar.AsyncState;
            int n = 0;
            try {
                // A read that throws leaves n at 0, so it is handled in the same way as the peer
                // closing the connection.
                n = c.GetStream().EndRead(ar);
            } catch (Exception) {
            }
            if (n <= 0) {
                // Only the current client reports a disconnect; a client that was replaced closes
                // silently.
                if (c == client) Post(DisconnectId, new ByteBuffer());
                c.Close();
                return;
            }
            byte[] all = new byte[pending.Length + n];
            pending.CopyTo(all, 0);
            Array.Copy(readBuf, 0, all, pending.Length, n);
            int pos = 0;
            // Each frame needs its 2-byte length first. Example: bytes 03 00 followed by 4 more
            // give one 3-byte message, pos becomes 5, and the single byte left over goes to
            // pending.
            while (all.Length - pos >= 2) {
                int len = BinaryPrimitives.ReadUInt16LittleEndian(all.AsSpan(pos));
                // An incomplete frame stops parsing, and its bytes, including the header, are kept
                // for the next read.
                if (all.Length - pos - 2 < len) break;
                ByteBuffer buffer = new ByteBuffer(all.AsSpan(pos + 2, len).ToArray());
                pos += 2 + len;
                // The id is read from the buffer before it is posted, so the receiver reads on
                // from just after the id.
                Post(buffer.ReadShort(), buffer);
            }
            // Whatever follows the last complete frame carries over to the next read; if nothing
            // follows, pending becomes empty.
            pending = all.AsSpan(pos).ToArray();
            try {
                // If this throws because the stream was closed between reads, the error is
                // swallowed and reading simply stops.
                c.GetStream().BeginRead(readBuf, 0, readBuf.Length, OnRead, c);
            } catch (Exception) {
            }
        }

        void Post(int id, ByteBuffer buffer) {
            // The socket callbacks and Update both touch this list, so every access goes through
            // the same lock.
            lock (events) events.Add(new KeyValuePair<int, ByteBuffer>(id, buffer));
        }

        public void SendMessage(ByteBuffer buffer) {
            // Before the connection is made, or after Close, the message is dropped and only an
            // error is logged.
            if (!IsConnected()) {
                Debug.LogError("SocketClient: not connected");
                return;
            }
            byte[] message = buffer.ToBytes();
            byte[] frame = new byte[message.Length + 2];
            // The prefix is the message length as a little-endian ushort, matching how OnRead
            // parses it.
            BinaryPrimitives.WriteUInt16LittleEndian(frame, (ushort)message.Length);
            message.CopyTo(frame, 2);
            // The write is synchronous and runs on the caller's thread, unlike the reads.
            stream.Write(frame, 0, frame.Length);
        }

        public bool IsConnected() {
            return client != null && client.Connected && stream != null;
        }

        public void Update() {
            lock (events) {
                // Events are handed over in arrival order while the lock is held, and the list is
                // then cleared so each event is delivered once.
                foreach (KeyValuePair<int, ByteBuffer> ev in events) NetworkGameManager.AddEvent(ev.Key, ev.Value);
                events.Clear();
            }
        }

        void Close() {
            if (client != null) client.Close();
            client = null;
            stream = null;
        }
    }
}
