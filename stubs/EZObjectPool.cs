// Stand-in for the EZObjectPools library: a pool of inactive copies of a template.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
    public class EZObjectPool
    {
        public List<GameObject> ObjectList = new List<GameObject>();
        GameObject template;
        int size;
        bool autoResize;

        /// <summary>
        /// With instantiateImmediate the size copies are made now, else when asked for. With
        /// autoResize the pool grows past its size when every copy is in use. A shared pool is the
        /// same here.
        /// </summary>
        public static EZObjectPool CreateObjectPool(GameObject template, string name, int size, bool autoResize, bool instantiateImmediate, bool shared)
        {
            EZObjectPool pool = new EZObjectPool { template = template, size = size, autoResize = autoResize };
            for (int i = 0; instantiateImmediate && i < size; i++)
            {
                pool.AddObject();
            }
            return pool;
        }

        GameObject AddObject()
        {
            GameObject copy = Object.Instantiate(template);
            copy.SetActive(false);
            ObjectList.Add(copy);
            return copy;
        }

        /// <summary>
        /// Places, activates and hands out the next inactive copy; false when there is none.
        /// </summary>
        public bool TryGetNextObject(Vector3 position, Quaternion rotation, out GameObject obj)
        {
            obj = ObjectList.Find(copy => !copy.activeSelf);
            if (obj == null && (autoResize || ObjectList.Count < size)) obj = AddObject();
            if (obj == null) return false;
            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.SetActive(true);
            return true;
        }
    }
}
