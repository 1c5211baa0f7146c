/*
 * Cycles through an array of objects so that one at a time is active, and shows the active
 * object's name on a GUIText label. OnEnable resets the index to 0 but leaves the objects as they
 * are. Each NextCamera call activates the next object and deactivates all others.
 */
namespace UnityStandardAssets.Utility
{
    using UnityEngine;
    using UnityEngine.UI;

    public class SimpleActivatorMenu : MonoBehaviour
    {
        public GUIText camSwitchButton;
        public GameObject[] objects;
        private int m_CurrentActiveObject;

        private void OnEnable()
        {
            this.m_CurrentActiveObject = 0;
            // The objects array must hold at least one element, or indexing it throws here.
            this.camSwitchButton.text = this.objects[this.m_CurrentActiveObject].name;
        }

        public void NextCamera()
        {
            // The index wraps around: with 3 objects and index 2, the next index is 0.
            int nextActiveObject = (this.m_CurrentActiveObject + 1 >= this.objects.Length) ? 0 : (this.m_CurrentActiveObject + 1);
            for (int i = 0; i < this.objects.Length; i++)
            {
                this.objects[i].SetActive(i == nextActiveObject);
            }
            this.m_CurrentActiveObject = nextActiveObject;
            this.camSwitchButton.text = this.objects[this.m_CurrentActiveObject].name;
        }
    }
}
