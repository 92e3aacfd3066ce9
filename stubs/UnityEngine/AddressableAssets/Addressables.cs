// Stand-in for the Unity Addressables system (UnityEngine.AddressableAssets): no assets ship, so every load by key or label completes at once with an empty list.
using System;
using System.Collections.Generic;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback)
        {
            return new AsyncOperationHandle<IList<TObject>>(new List<TObject>());
        }
    }
}
