// Stand-in for Unity's Addressables (not served by any registry here): loading by key is a look-up in
// a catalog of what the game holds, which the host fills.
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        /// <summary>What the game holds under each key; the host fills it.</summary>
        public static readonly Dictionary<object, Object> catalog = new Dictionary<object, Object>();

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) where TObject : Object
        {
            catalog.TryGetValue(key, out Object asset);
            return new AsyncOperationHandle<TObject>(asset as TObject);
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<TObject>
    {
        private readonly TObject result;

        public AsyncOperationHandle(TObject result) => this.result = result;

        public TObject WaitForCompletion() => result;
    }
}
