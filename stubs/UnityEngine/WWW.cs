// Stand-in for UnityEngine.WWW and Texture2D: http(s) and file downloads run in the background;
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
        volatile bool done;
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
                    using (HttpResponseMessage response = client.GetAsync(url).Result)
                    {
                        if (response.IsSuccessStatusCode)
                            data = response.Content.ReadAsByteArrayAsync().Result;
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

        public bool isDone { get { return done; } }

        public float progress { get { return done ? 1f : 0f; } }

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
                        decoded = new Texture2D(8, 8);
                    }
                }
                return decoded;
            }
        }

        public void Dispose()
        {
            data = null;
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
