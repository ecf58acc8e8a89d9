/*
 * Moves file writing off the main thread. Callers queue ThreadEvents whose Key names the work, and
 * a single background thread takes them from a blocking collection, writes the file, decompressing
 * it where asked, and then calls the event's func. The loop ends when OnDestroy closes the
 * collection to further adds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// evParams holds the arguments in the order the switch for that Key reads them. func, when
    /// set, runs afterwards on the worker thread.
    /// </summary>
    public class ThreadEvent {
        public string Key;
        public List<object> evParams = new List<object>();
        public Action<ThreadEvent> func;
    }

    /// <summary>
    /// One worker thread handles the queued events in order, then calls each event's func.
    /// </summary>
    public class ThreadManager : Manager {
        BlockingCollection<ThreadEvent> events = new BlockingCollection<ThreadEvent>();

        void Awake() {
            Thread thread = new Thread(OnUpdate);
            // As a background thread it does not keep the process alive, so events still queued at
            // exit are not handled.
            thread.IsBackground = true;
            thread.Start();
        }

        public void AddEvent(ThreadEvent ev) {
            events.Add(ev);
        }

        void OnUpdate() {
            // The loop blocks while the queue is empty and ends once adding is complete and the
            // queue has drained.
            foreach (ThreadEvent ev in events.GetConsumingEnumerable()) {
                try {
                    switch (ev.Key) {
                        case "UpdateExtract":   //[iscmp, localfile, bytes]
                            WriteFile((string)ev.evParams[1], (byte[])ev.evParams[2], (bool)ev.evParams[0]);
                            break;
                        case "UpdateGameFile":  //[localfile, bytes], always .cmp
                            WriteFile((string)ev.evParams[0], (byte[])ev.evParams[1], true);
                            break;
                    }
                    // func runs on the worker thread, including for keys the switch does not
                    // handle. It is skipped when the write throws.
                    if (ev.func != null) ev.func(ev);
                } catch (Exception e) {
                    // A failing event is logged and the loop carries on with the next one.
                    Debug.LogError(ev.Key + ": " + e.Message);
                }
            }
        }

        static void WriteFile(string file, byte[] bytes, bool iscmp) {
            // The gzip payload is inflated in memory, so the file holds the plain bytes.
            if (iscmp) {
                using (GZipStream gz = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                using (MemoryStream ms = new MemoryStream()) {
                    gz.CopyTo(ms);
                    bytes = ms.ToArray();
                }
            }
            // Any existing file at that path is replaced.
            File.WriteAllBytes(file, bytes);
        }

        void OnDestroy() {
            // After this call the worker finishes what is already queued and then leaves its loop.
            events.CompleteAdding();
        }
    }
}
