/*
 * Each frame, after other updates have run, places this transform behind the target at a fixed
 * horizontal distance and points it at the target. The yaw eases toward the target's yaw, and the
 * height eases toward the target's height plus an offset. The damping fields set how fast each one
 * catches up.
 */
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

        private void LateUpdate()
        {
            if (target)
            {
                float wantedRotationAngle = this.target.eulerAngles.y;
                float wantedHeight = this.target.position.y + this.height;
                float currentRotationAngle = base.transform.eulerAngles.y;
                float currentHeight = base.transform.position.y;
                // damping times deltaTime is the lerp fraction per frame. The default damping of 0
                // freezes the angle, and a product of 1 or more snaps straight to the target
                // value.
                currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
                Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
                base.transform.position = this.target.position;
                // Steps back along the eased yaw. With yaw 0 and distance 10, the camera ends up
                // 10 units behind the target on the negative z axis.
                base.transform.position -= currentRotation * Vector3.forward * this.distance;
                // The y value from the target's position is replaced by the eased height, so the
                // vertical offset follows the height damping instead.
                base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
                base.transform.LookAt(this.target);
            }
        }

        private void Start()
        {
        }
    }
}
