// Stand-in for UnityEngine.WWW and Texture2D: http(s) and file downloads run in the background
// (progress follows the bytes received);
// a texture is decoded with StbImageSharp.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done, disposed;
        volatile float loaded;
        byte[] data;
        string failure;
        Texture2D decoded;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            Task.Run(() => Load());
        }

        void Load()
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    using (HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, url), HttpCompletionOption.ResponseHeadersRead))
                    {
                        if (response.IsSuccessStatusCode)
                            data = ReadBody(response);
                        else
                            failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                {
                    data = File.ReadAllBytes(new Uri(url).LocalPath);
                }
            }
            catch (Exception e)
            {
                Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
                failure = inner.Message;
            }
            done = true;
        }

        byte[] ReadBody(HttpResponseMessage response)
        {
            long total = response.Content.Headers.ContentLength.GetValueOrDefault();
            MemoryStream body = new MemoryStream();
            Stream s = response.Content.ReadAsStream();
            byte[] chunk = new byte[8192];
            int n;
            while ((n = s.Read(chunk, 0, chunk.Length)) > 0)
            {
                body.Write(chunk, 0, n);
                if (total > 0) loaded = (float)body.Length / total;
            }
            return body.ToArray();
        }

        public bool isDone { get { return done; } }

        public float progress { get { if (disposed) throw new ObjectDisposedException("WWW"); return done ? 1f : loaded; } }

        public string error { get { return done ? failure : null; } }

        public byte[] bytes { get { return done ? data : null; } }

        public string text { get { return done && data != null ? System.Text.Encoding.UTF8.GetString(data) : ""; } }

        public Texture2D texture
        {
            get
            {
                if (decoded == null && done && data != null)
                {
                    try
                    {
                        StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                        decoded = new Texture2D(image.Width, image.Height);
                        decoded.pixels = image.Data;
                    }
                    catch (Exception)
                    {
                        // Data that does not decode as an image gives a blank 8 by 8 texture with
                        // all pixels zero here, while Unity gives a small question-mark image for
                        // it.
                        decoded = new Texture2D(8, 8);
                    }
                }
                return decoded;
            }
        }

        // As in the engine, a disposed request is not read again: its progress throws.
        public void Dispose()
        {
            data = null;
            disposed = true;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal byte[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }
    }
}
