namespace UnityStandardAssets.Utility
{
    using UnityEngine;

    public class SmoothFollow : MonoBehaviour
    {
        [SerializeField]
        private float distance = 10f;
        [SerializeField]
        private float height = 5f;
        [SerializeField]
        private float heightDamping;
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private Transform target;

        /// <summary>
        /// LateUpdate runs after every Update, so the target's movement for this frame is already
        /// applied.
        /// </summary>
        private void LateUpdate()
        {
            if (target)
            {
                float y = this.target.eulerAngles.y;
                float num2 = this.target.position.y + this.height;
                float num3 = base.transform.eulerAngles.y;
                float num4 = base.transform.position.y;
                // Damping times deltaTime is the share of the gap closed per frame; damping 3 at
                // 60 fps closes about 5%.
                num3 = Mathf.LerpAngle(num3, y, this.rotationDamping * Time.deltaTime);
                num4 = Mathf.Lerp(num4, num2, this.heightDamping * Time.deltaTime);
                Quaternion quaternion = Quaternion.Euler(0f, num3, 0f);
                base.transform.position = this.target.position;
                // Places the camera distance units behind the target along the smoothed yaw only,
                // ignoring pitch and roll.
                base.transform.position -= quaternion * Vector3.forward * this.distance;
                // Height is set apart from the orbit so it lags on its own damping.
                base.transform.position = new Vector3(base.transform.position.x, num4, base.transform.position.z);
                base.transform.LookAt(this.target);
            }
        }

        private void Start()
        {
        }
    }
}
