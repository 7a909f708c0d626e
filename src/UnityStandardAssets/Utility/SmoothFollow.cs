using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Chase camera that follows the selected car from behind, offset by the player's saved drag
    /// angle.
    /// </summary>
    public class SmoothFollow : MonoBehaviour
    {

        // The target we are following
       
        [SerializeField]
        private Transform[] target;

        // The distance in the x-z plane to the target
        [SerializeField]
        private float distance = 10.0f;
        // the height we want the camera to be above the target
        [SerializeField]
        private float height = 5.0f;

        /// <summary>
        /// rotationDamping * deltaTime is the per-frame lerp factor. A value of 3 at 60 fps moves
        /// 5% of the way each frame.
        /// </summary>
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;
        bool isfirstTime = true;

        /// <summary>
        /// Leaves only the selected car's target active, as the orbit camera does.
        /// </summary>
        void Awake()
        {
            for(int a = 0; a <= target.Length - 1; a++)
            {
                if(a == PlayerPrefs.GetInt("ActiveCar"))
                {
                    target[a].gameObject.SetActive(true);
                }
                else
                {
                    target[a].gameObject.SetActive(false);
                }
            }
        }
        void Start() {
            // Defaults the drag offset to 0 only on first run. A saved value carries over.
            if (!PlayerPrefs.HasKey("xangle")){
                PlayerPrefs.SetFloat("xangle",0);
            }
           
        }
        void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target[PlayerPrefs.GetInt("ActiveCar")])
                return;


            // With car yaw 90 and xangle 30, the camera aims for 120.
            float wantedRotationAngle = target[PlayerPrefs.GetInt("ActiveCar")].eulerAngles.y+PlayerPrefs.GetFloat("xangle");
            float wantedHeight = target[PlayerPrefs.GetInt("ActiveCar")].position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target[PlayerPrefs.GetInt("ActiveCar")].position;
            // Backs off along the damped yaw from the car's position, so the x-z distance stays
            // exactly `distance`. Height is applied next.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target[PlayerPrefs.GetInt("ActiveCar")]);
        }
    }
}
