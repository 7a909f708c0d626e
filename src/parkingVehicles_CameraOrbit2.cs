using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Orbit")]

public class parkingVehicles_CameraOrbit2 : MonoBehaviour
{
    /// <summary>
    /// One target per car, indexed like ActiveCar.
    /// </summary>
    public Transform[] target;                // orbiting cameras target.
    public float distance = 10.0f;              // camera distance from target.
    public float xSpeed = 40.0f;                // x rotation speed.
    public float ySpeed = 25.0f;                // y rotation speed.
    public float yMinLimit = -10f;                // y rotation min limit.
    public float yMaxLimit = 50f;                // y rotation max limit.
    float x = 0;                   // x rotation.
    float y = 0;                   // y rotation.
    private float holdTimer = 0;                     //The timer that keeps track of how long the button has been held down
    private int lastTouch = 0;
    private Quaternion rotation;                  // camera rotation depending xy rotation.
    private Vector3 position;                  // camera position.
    private Vector3 angles;                    //orbit rotation.
    /// <summary>
    /// Leaves only the selected car's target active.
    /// </summary>
    void Awake()
    {
        for (int a = 0; a <= target.Length - 1; a++)
        {
            if (a == PlayerPrefs.GetInt("ActiveCar"))
            {
                target[a].gameObject.SetActive(true);
            }
            else
            {
                target[a].gameObject.SetActive(false);
            }
        }

    
    }
    void Start() //sets orbit angles.
    {

        // Starts the orbit angles from the camera's placed rotation, so the first frame does not
        // jump.
        angles = this.transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        Quaternion rotation = Quaternion.Euler(y, x, 0);
        

        Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target[PlayerPrefs.GetInt("ActiveCar")].position;

     
        transform.rotation = rotation;
        transform.position = position;

    }

    void Update()         
    {
        // With two or more touches, input is skipped, but the camera still follows the target
        // below.
        if (Input.touchCount <2 && lastTouch < 2 )
        { //main script.
            
            if (Input.touchCount == 0)
            {
                lastTouch = 0;
            }
            // holdTimer counts frames. Orbiting starts only after more than 3 held frames, so a
            // quick tap does not turn the camera.
            if (Input.GetMouseButton(0))  //If you are holding down the button
            {
                holdTimer++;   //count the frames the button has been held
            }
            if (Input.GetMouseButton(0) && (holdTimer > 3)) //Held for more than three frames, orbit the camera
            {
                holdTimer++;
                if (target.Length > 0)
                {   //if target is assigned , follow orbit method.
                    // With Mouse X at 1 and xSpeed 40, yaw moves 40 * 0.02 = 0.8 degrees this
                    // frame.
                    x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                    y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
                    Debug.Log("x=" + x);
                    Debug.Log("y=" + y);
                    // Only pitch is clamped. Yaw keeps accumulating.
                    y = ClampAngle(y, yMinLimit, yMaxLimit);
                    rotation = Quaternion.Euler(y, x, 0);

                    position = rotation * new Vector3(0.0f, 0.0f, -distance) + target[PlayerPrefs.GetInt("ActiveCar")].position;

                    transform.rotation = rotation;
                    transform.position = position;
                }
            }
            if (Input.GetMouseButtonUp(0))  //You have released the button
            {
                // One frame's deltaTime is far below the threshold of 3, so the next press must be
                // held again.
                holdTimer = Time.deltaTime; //Set the timer back to where it should be
            }
        }
        // Runs every frame, input or not, so the camera keeps tracking the moving car.
        rotation = Quaternion.Euler(y, x, 0);
        position = rotation * new Vector3(0.0f, 0.0f, -distance) + target[PlayerPrefs.GetInt("ActiveCar")].position;

        transform.rotation = rotation;
        transform.position = position;
    }


    /// <summary>
    /// Wraps by 360 once, then clamps. For example, -370 becomes -10, which is inside -10 to 50.
    /// </summary>
    static float ClampAngle(float angle, float min, float max) { //clamp x and y rotation values.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

}
