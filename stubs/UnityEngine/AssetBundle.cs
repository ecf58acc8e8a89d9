// Stand-in for Unity's AssetBundle and TextAsset: a bundle is a zip file of assets, found by
// their file names; a TextAsset holds one entry's bytes.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        Dictionary<string, byte[]> assets = new Dictionary<string, byte[]>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            AssetBundle bundle = new AssetBundle();
            using (ZipArchive zip = ZipFile.OpenRead(path))
                foreach (ZipArchiveEntry entry in zip.Entries)
                    using (Stream s = entry.Open())
                    using (MemoryStream m = new MemoryStream())
                    {
                        s.CopyTo(m);
                        bundle.assets[entry.Name.ToLower()] = m.ToArray();
                    }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            byte[] bytes;
            // This stub loads only TextAsset and gives null for any other type, unlike Unity,
            // which loads assets of every type.
            if (typeof(T) != typeof(TextAsset) || !assets.TryGetValue(name.ToLower(), out bytes)) return null;
            TextAsset text = new TextAsset();
            text.bytes = bytes;
            return text as T;
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
    }
}
