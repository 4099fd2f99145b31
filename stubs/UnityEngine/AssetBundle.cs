// Stand-in for the Unity engine: AssetBundle. A bundle is a folder (e.g. StreamingAssets/face.assetbundle)
// whose files are its assets: text files are TextAssets, sound files blank AudioClips, other files
// blank Sprites, each named after its file name without the extension.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly string folder;
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal AssetBundle(string folder)
        {
            this.folder = folder;
            name = Path.GetFileName(folder);
        }

        /// <summary>The file names of the assets, in ordinal order.</summary>
        public string[] GetAllAssetNames()
        {
            string[] names = Directory.GetFiles(folder);
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Path.GetFileName(names[i]);
            }
            Array.Sort(names, StringComparer.Ordinal);
            return names;
        }

        /// <summary>The asset of that file name (with or without its extension, any case); null if none is of type T.</summary>
        public T LoadAsset<T>(string assetName) where T : Object
        {
            if (destroyed)
            {
                Debug.LogError("AssetBundle " + name + " has been unloaded");
                return null;
            }
            foreach (string file in GetAllAssetNames())
            {
                if (string.Equals(file, assetName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(file), assetName, StringComparison.OrdinalIgnoreCase))
                {
                    return Asset(file) as T;
                }
            }
            return null;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            var list = new List<T>();
            foreach (string file in GetAllAssetNames())
            {
                if (Asset(file) is T asset)
                {
                    list.Add(asset);
                }
            }
            return list.ToArray();
        }

        /// <summary>Frees the bundle; the assets already loaded from it stay.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            destroyed = true;
        }

        private Object Asset(string file)
        {
            if (!loaded.TryGetValue(file, out Object asset))
            {
                string assetName = Path.GetFileNameWithoutExtension(file);
                byte[] data = File.ReadAllBytes(Path.Combine(folder, file));
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".txt":
                    case ".json":
                    case ".xml":
                    case ".bytes":
                        asset = new TextAsset { name = assetName, bytes = data };
                        break;
                    case ".ogg":
                    case ".wav":
                    case ".mp3":
                        asset = AudioClip.Create(assetName, 0, 1, 44100, false);
                        break;
                    default:
                        Texture2D texture = Texture2D.FromData(data);
                        asset = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
                        asset.name = assetName;
                        break;
                }
                loaded[file] = asset;
            }
            return asset;
        }
    }
}
