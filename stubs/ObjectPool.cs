// Stand-in for the object pooling utility that the scripts expect beside them (CreatePool, Spawn,
// Recycle as extension methods); the pools themselves are Microsoft.Extensions.ObjectPool's.
using System.Collections.Generic;
using Microsoft.Extensions.ObjectPool;
using UnityEngine;

public static class ObjectPool
{
    static readonly Dictionary<GameObject, ObjectPool<GameObject>> pools = new Dictionary<GameObject, ObjectPool<GameObject>>();
    static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    class Policy : IPooledObjectPolicy<GameObject>
    {
        readonly GameObject prefab;
        public Policy(GameObject prefab) { this.prefab = prefab; }

        public GameObject Create()
        {
            GameObject instance = Object.Instantiate(prefab);
            prefabOf[instance] = prefab;
            return instance;
        }

        public bool Return(GameObject instance)
        {
            instance.SetActive(false);
            return true;
        }
    }

    /// <summary>Readies an empty pool for the prefab.</summary>
    public static void CreatePool<T>(this T prefab) where T : Component
    {
        pools[prefab.gameObject] = new DefaultObjectPool<GameObject>(new Policy(prefab.gameObject), int.MaxValue);
    }

    /// <summary>A recycled instance of the prefab, or a new clone of it, switched on.</summary>
    public static T Spawn<T>(this T prefab) where T : Component
    {
        GameObject instance = pools[prefab.gameObject].Get();
        instance.SetActive(true);
        return instance.GetComponent<T>();
    }

    /// <summary>Switches the instance off and gives it back to its pool.</summary>
    public static void Recycle<T>(this T instance) where T : Component
    {
        GameObject prefab;
        if (prefabOf.TryGetValue(instance.gameObject, out prefab))
            pools[prefab].Return(instance.gameObject);
        else
            instance.gameObject.SetActive(false);
    }
}
