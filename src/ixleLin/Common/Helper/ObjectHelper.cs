/*
 * Unity scene-hierarchy helpers: one collects an object's descendants, the other destroys an
 * object's direct children.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ixleLin.Common.Helper
{
    public static class ObjectHelper
    {
        /// <summary>
        /// Every descendant of the object, not the object itself
        /// </summary>
        public static List<GameObject> GetAllChildObjectsRecursive(GameObject parent)
        {
            // Builds the list depth-first, each child followed by all of its own descendants
            // before the next sibling.
            var children = new List<GameObject>();
            for (var index = 0; index < parent.transform.childCount; index++)
            {
                var child = parent.transform.GetChild(index).gameObject;
                children.Add(child);
                children.AddRange(GetAllChildObjectsRecursive(child));
            }

            return children;
        }

        public static void RemoveAllObjectFrom(GameObject parent)
        {
            // Walks backward because destroying a child detaches it and lowers childCount; going
            // from the end keeps the remaining indices valid.
            for (var index = parent.transform.childCount - 1; index >= 0; index--)
            {
                Object.DestroyImmediate(parent.transform.GetChild(index).gameObject);
            }
        }
    }
}
