/*
 * Each frame, hides CameraChild while two or more touches are down or the public Issterringwheel
 * flag is set, and shows it otherwise. Awake stores this component in the static instance field.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class TouchHandler : MonoBehaviour
{
    public static TouchHandler instance;
    public GameObject CameraChild;
    public bool IsPressed;
    public bool Issterringwheel;

   
    Rect rect = new Rect(0f, 3 * Screen.height / 4, Screen.width, Screen.height / 4);
    public void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Touch[] touches = Input.touches;
        if (touches.Length > 1 || Issterringwheel)
        {

            IsPressed = true;
        }
        else
        {
            IsPressed = false;
        }
       
        if (IsPressed)
        {
            CameraChild.SetActive(false);
        }
        else
        {
            CameraChild.SetActive(true);
        }

    }
}
