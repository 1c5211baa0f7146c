/*
 * Destroys its own GameObject m_TimeOut seconds after Awake. It can first detach the children, so
 * that they stay in the scene.
 */
namespace UnityStandardAssets.Utility
{
    using System;
    using UnityEngine;

    [AddComponentMenu("Effects/Timed Object Destructor (Easy)")]
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField]
        private bool m_DetachChildren;
        [SerializeField]
        private float m_TimeOut = 1f;

        private void Awake()
        {
            // The method is named by a string, so renaming DestroyNow stops the destruction
            // without any compile error.
            base.Invoke("DestroyNow", this.m_TimeOut);
        }

        private void DestroyNow()
        {
            if (this.m_DetachChildren)
            {
                base.transform.DetachChildren();
            }
            UnityEngine.Object.DestroyObject(base.gameObject);
        }
    }
}
