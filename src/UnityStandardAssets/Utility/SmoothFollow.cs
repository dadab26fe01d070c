using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {

        [SerializeField]
        public Transform target;
        [SerializeField]
        public float distance = 10.0f;
        [SerializeField]
        public float height = 5.0f;
        /// <summary>
        /// Damping is a per-second rate because the Lerp factor is damping times deltaTime. At the
        /// default of 0 that axis never moves. A value of 3 at 60 fps closes 5% of the gap each
        /// frame.
        /// </summary>
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;

        void Start()
        {
            // Replaces any target set in the inspector. An object named P1 must exist when Start
            // runs, or this line throws.
            target = GameObject.Find("P1").transform;
        }

        /// <summary>
        /// LateUpdate runs after every Update, so the camera follows where the car ended up this
        /// frame.
        /// </summary>
        void LateUpdate()
        {

            // Early out if we don't have a target
            if (!target)
                return;

            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // Only yaw is followed. Target pitch and roll never tilt the offset.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target);
        }



    }
}
