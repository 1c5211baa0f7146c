/*
 * Runs a list of delayed actions that are set up in the inspector. Awake looks at each entry once
 * and schedules it: activate or deactivate a target, destroy it, or reload a scene after the
 * entry's delay in seconds. The delays all start from Awake, not one after another, so two entries
 * with delay 2 fire together.
 */
namespace UnityStandardAssets.Utility
{
    using System;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class TimedObjectActivator : MonoBehaviour
    {
        public Entries entries = new Entries();

        private void Awake()
        {
            foreach (Entry entry in this.entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        // The coroutine runs on this component, so if its GameObject is disabled
                        // or destroyed before the delay ends, the pending action never happens.
                        base.StartCoroutine(this.Activate(entry));
                        break;

                    case Action.Deactivate:
                        base.StartCoroutine(this.Deactivate(entry));
                        break;

                    case Action.Destroy:
                        // The engine's delayed Destroy is used here instead of a coroutine, so
                        // this action does not depend on this component staying alive.
                        UnityEngine.Object.Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        base.StartCoroutine(this.ReloadLevel(entry));
                        break;
                }
            }
        }

        private IEnumerator Activate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }

        private IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }

        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            // Loads the first of the currently loaded scenes by name. When only one scene is
            // loaded, this reloads the current level.
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }

        [Serializable]
        public class Entries
        {
            public TimedObjectActivator.Entry[] entries;
        }

        [Serializable]
        public class Entry
        {
            public TimedObjectActivator.Action action;
            public float delay;
            public GameObject target;
        }

        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call,
        }
    }
}
