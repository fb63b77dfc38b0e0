// Stand-in for Unity's AssetBundle (not served by any registry here). It reads the plain text of the
// placeholder bundle: one asset path a line, and a transform of a prefab as the prefab's path followed
// by "/Child/Grandchild". Each asset is made blank, once, the first time it is asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, List<string>> transformsByAsset = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromStream(Stream stream)
        {
            AssetBundle bundle = new AssetBundle();
            string asset = null;
            using (StreamReader reader = new StreamReader(stream))
            {
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;
                    if (asset != null && line.StartsWith(asset + "/", StringComparison.OrdinalIgnoreCase))
                        bundle.transformsByAsset[asset].Add(line.Substring(asset.Length + 1));
                    else
                        bundle.transformsByAsset[asset = line] = new List<string>();
                }
            }
            return bundle;
        }

        /// <summary>Finds an asset by its whole path or its file name, ignoring case and the kind of slash.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            name = name.Replace('\\', '/');
            string path = transformsByAsset.Keys.FirstOrDefault(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileName(p), name, StringComparison.OrdinalIgnoreCase));
            if (path == null)
                return null;
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string assetName = Path.GetFileNameWithoutExtension(path);
                asset = typeof(T) == typeof(GameObject) ? CreatePrefab(assetName, transformsByAsset[path]) : (Object)Activator.CreateInstance(typeof(T));
                asset.name = assetName;
                loaded[path] = asset;
            }
            return asset as T;
        }

        private static GameObject CreatePrefab(string name, List<string> transformPaths)
        {
            GameObject root = new GameObject(name);
            Dictionary<string, Transform> transforms = new Dictionary<string, Transform> { [""] = root.transform };
            foreach (string transformPath in transformPaths)
            {
                int slash = transformPath.LastIndexOf('/');
                GameObject child = new GameObject(transformPath.Substring(slash + 1));
                child.transform.SetParent(transforms[slash < 0 ? "" : transformPath.Substring(0, slash)], false);
                transforms[transformPath] = child.transform;
            }
            return root;
        }
    }
}
