/*
 * Two buttons call the adsfather singleton: one shows the banner plus sequence 0, the other
 * sequence 1 and hides the banner.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;



public class Sample : MonoBehaviour
{

    public void showad1()
    {

        adsfather.Instance.ShowBanner();
        adsfather.Instance.ShowSequence(0);
        
    }

    public void showad2()
    {

        adsfather.Instance.ShowSequence(1);
        adsfather.Instance.HideBanner();
    }





}
