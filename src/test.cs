/*
 * Test component: Start shows the banner through adsfather, and two buttons call sequence 0, or
 * sequence 1 while hiding the banner.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;



public class test : MonoBehaviour
{
    void Start()
    {

        adsfather.Instance.ShowBanner();
      
       



    }

    // Update is called once per frame
    void Update()
    {


    }




    public void showadmob()
    {

        adsfather.Instance.ShowSequence(0);
    }

    public void showunity()
    {

        adsfather.Instance.ShowSequence(1);
        adsfather.Instance.HideBanner();
    }
}
