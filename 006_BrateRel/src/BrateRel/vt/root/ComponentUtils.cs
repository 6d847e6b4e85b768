using UnityEngine;

namespace BrateRel.vt.root
{
    /// <summary>
    /// Null-safe show and hide of scene objects; a missing object is skipped.
    /// </summary>
    public static class ComponentUtils
    {
        public static void SetActiveGameobject(GameObject target, bool active)
        {
            if (target != null && target.activeSelf != active)
            {
                target.SetActive(active);
            }
        }

        public static void SetActiveTransform(this Transform target, bool active)
        {
            if (target != null)
            {
                SetActiveGameobject(target.gameObject, active);
            }
        }

        /// <summary>
        /// Shows or hides every child of each given transform.
        /// </summary>
        public static void SetTransformChildActive(Transform[] parents, bool active)
        {
            foreach (Transform parent in parents)
            {
                if (parent == null)
                {
                    continue;
                }
                for (int i = 0; i < parent.childCount; i++)
                {
                    parent.GetChild(i).SetActiveTransform(active);
                }
            }
        }
    }
}
