// Stand-in for the Unity engine: Resources and the assets it gives (Sprite, Texture2D, TextAsset).
// The project's prefabs and art are not written, so Resources.Load gives blank placeholders named
// after the last part of the path: a GameObject (a prefab: Instantiate it), a Sprite or an AudioClip.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        /// <summary>A "UI/..." path (or any other, untyped) gives a prefab GameObject.</summary>
        public static Object Load(string path)
        {
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type type)
        {
            lock (cache)
            {
                // Any path gives an asset here, and it is cached, so the same path and type return
                // the same object again. Unity returns null when no resource exists at the path.
                if (!cache.TryGetValue((path, type), out Object asset))
                {
                    string name = path.Substring(path.LastIndexOf('/') + 1);
                    if (type == typeof(Sprite))
                    {
                        asset = new Sprite { name = name };
                    }
                    else if (type == typeof(AudioClip))
                    {
                        asset = AudioClip.Create(name, 0, 1, 44100, false);
                    }
                    else if (type == typeof(GameObject))
                    {
                        asset = new GameObject(name, false) { isAsset = true };
                    }
                    else
                    {
                        // Other types, TextAsset and Texture2D among them, throw here, whereas
                        // Unity would load them or return null.
                        throw new ArgumentException("Resources.Load: no placeholder for " + type.Name);
                    }
                    cache[(path, type)] = asset;
                }
                return asset;
            }
        }

        /// <summary>
        /// Does nothing here, whereas Unity frees assets that are no longer referenced and returns
        /// an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }

        internal static void Clear()
        {
            lock (cache)
            {
                cache.Clear();
            }
        }
    }

    public class Sprite : Object
    {
        internal Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The texture and pivot are ignored and only the rect is kept, so the sprite carries
            // no pixels, unlike the sprite Unity cuts from the texture.
            return new Sprite { rect = rect };
        }
    }

    public class TextAsset : Object
    {
        internal byte[] bytes;

        public string text
        {
            get { return WWW.Decode(bytes); }
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
    }

    /// <summary>A picture kept as pixels. Textures read from PNG data get its size; the pixels are not decoded (blank).</summary>
    public class Texture2D : Object
    {
        private readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        public int width { get; }

        public int height { get; }

        public Color GetPixel(int x, int y)
        {
            x = Math.Max(0, Math.Min(x, width - 1));
            y = Math.Max(0, Math.Min(y, height - 1));
            return pixels.Length == 0 ? Color.clear : pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                pixels[y * width + x] = color;
            }
        }

        /// <summary>
        /// Empty here, since there is no GPU copy to upload, which is the work Unity's Apply does.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>Reads the screen, which is not drawn here: the pixels become black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = destY; y < destY + (int)source.height; y++)
            {
                for (int x = destX; x < destX + (int)source.width; x++)
                {
                    SetPixel(x, y, new Color(0f, 0f, 0f, 1f));
                }
            }
        }

        /// <summary>A real PNG (8-bit RGBA) of the pixels.</summary>
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 4];
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color c = pixels[y * width + x];
                        row[1 + x * 4] = Byte(c.r);
                        row[2 + x * 4] = Byte(c.g);
                        row[3 + x * 4] = Byte(c.b);
                        row[4 + x * 4] = Byte(c.a);
                    }
                    z.Write(row, 0, row.Length);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static Texture2D FromData(byte[] data)
        {
            bool png = data != null && data.Length >= 24 && data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71;
            // Only the width and height in the PNG header are read, and the pixels stay blank. Any
            // other data, JPG included, gives a blank 8 by 8 texture, whereas Unity decodes PNG
            // and JPG images.
            return png ? new Texture2D(ReadBigEndian(data, 16), ReadBigEndian(data, 20)) : new Texture2D(8, 8);
        }

        private static byte Byte(float v)
        {
            return (byte)Math.Round(Math.Max(0f, Math.Min(1f, v)) * 255f);
        }

        private static void BigEndian(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        private static int ReadBigEndian(byte[] b, int at)
        {
            return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xffffffff;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            var tail = new byte[4];
            BigEndian(tail, 0, (int)~crc);
            s.Write(tail, 0, 4);
        }
    }
}
