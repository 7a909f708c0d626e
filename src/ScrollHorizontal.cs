using UnityEngine;

/// <summary>
/// Spins target about world Y as the player drags sideways, coasting after release. The total turn
/// is added to the xangle preference that SmoothFollow adds to its yaw.
/// </summary>
public class ScrollHorizontal : MonoBehaviour {
    public Transform target;
    public float rotationSpeed; //rotation speed for the scroll
    public float lerpSpeed; //speed that inertia stops the rotation
    float speed; //current speed of the rotation
    float holdTimer = 0;                     //The timer that keeps track of how long the button has been held down
    float xAxis; //holds the x axis (left/right from touch)
    private int lastTouch = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount <2&&lastTouch<2)
        {
            if(Input.touchCount == 0)
            { 
                lastTouch = 0;
            }
            if (Input.GetMouseButton(0))  //If you are holding down the button
            {
                holdTimer++;   //count the frames the button has been held
            }
            // Same 3-frame hold threshold as the orbit camera, so taps do not spin.
            if (Input.GetMouseButton(0) && (holdTimer > 3))  //If youve been holding down for more than three frames, follow the mouse
            {
               holdTimer++;
                xAxis = Input.GetAxis("Mouse X");
                speed = xAxis ;
            }
            else
            {
                // Lerping toward zero slows the spin gradually. With lerpSpeed 5 at 60 fps, each
                // frame removes about 8% of the speed.
                float interp = Time.deltaTime * lerpSpeed;
                speed = Mathf.Lerp(speed, 0, interp);
            }
            if (Input.GetMouseButtonUp(0))  //You have released the button
            {
                holdTimer = Time.deltaTime; //Set the timer back to where it should be
            }

            target.Rotate(0, speed * rotationSpeed, 0, Space.World);
            // xangle is saved and keeps accumulating across sessions. It is never wrapped here.
            PlayerPrefs.SetFloat("xangle", PlayerPrefs.GetFloat("xangle") + (speed * rotationSpeed));
        }
        else
        {
            // A second finger stops the spin at once.
            lastTouch = 0;
            speed = 0;
        }
    
}
}
