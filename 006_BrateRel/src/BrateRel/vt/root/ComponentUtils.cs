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
        /// Shows or hides each of the given transforms (the screens a caller shows again one by
        /// one with SetActiveTransform).
        /// </summary>
        public static void SetTransformChildActive(Transform[] transforms, bool active)
        {
            foreach (Transform transform in transforms)
            {
                SetActiveTransform(transform, active);
            }
        }
    }
}
