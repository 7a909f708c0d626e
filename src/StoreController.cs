/*
 * Runs the car store. CarCount is the car being browsed, and Playercar and CarPrice share its
 * index. Ownership, cash and the chosen car live in PlayerPrefs under Purchasecar plus the index,
 * MyCash and ActiveCar; Start seeds these and marks car 0 as owned. NextCar and PreviousCar move
 * CarCount and call SelectCar to show that car and its price, and Update clamps the index and
 * toggles the buy button. PurchaseCar spends cash, and SelectAndPlay or StoreVack leave the scene
 * depending on HomeActivity.IsFromCarSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreController : MonoBehaviour {
    [Header("Player car")]
    public GameObject[] Playercar;
    [Header("Loading Panel")]
    public GameObject LoadingPanel;
    public GameObject NotEnoughcash;
    public GameObject SelectOthercar;
    [Header("Car Price")]

    public int[] CarPrice;
    public Text TotalCash;
    public Text CarPriceText;
    public GameObject BuyButton;
    int CarCount;
    // Use this for initialization
    void Start () {
        CarCount = 0;
        Time.timeScale = 1f;
        if (!PlayerPrefs.HasKey("ActiveCar"))
        {
            PlayerPrefs.SetInt("ActiveCar", 0);
        }
        if (!PlayerPrefs.HasKey("MyCash"))
        {
           PlayerPrefs.SetInt("MyCash",0);
        }
       
        PlayerPrefs.SetInt("Purchasecar0", 1);
        TotalCash.text ="Cash=  " + PlayerPrefs.GetInt("MyCash").ToString()+"$";
        CarPriceText.text = "Free";
        SelectCar();
        LoadingPanel.SetActive(false);
        NotEnoughcash.SetActive(false);
        SelectOthercar.SetActive(false);
        
	}
	
	// Update is called once per frame
	void Update () {
        // Clamped every frame because NextCar can leave CarCount one past the last car. With three
        // cars, NextCar at index 2 gives 3, and this pulls it back to 2.
        if(CarCount> Playercar.Length-1)
        {
            CarCount = Playercar.Length - 1;
        }
        if (CarCount < 0)
        {
            CarCount = 0;
        }
        if (IsCarPurchase())
        {
            
            BuyButton.SetActive(false);
            // For owned cars this overwrites the price text every frame, so the price set by
            // SelectCar stays visible only for cars not yet owned.
            CarPriceText.text ="Selected";
        }
        else
        {
            
            BuyButton.SetActive(true);
        }
    }
    public void NextCar()
    {
        if(CarCount <= Playercar.Length-1)
        {
            CarCount++;
        }
        else
        {
            CarCount = Playercar.Length - 1;
        }
        
        SelectCar();
    }
    public void PreviousCar()
    {
        if(CarCount >0)
        {
            CarCount--;
        }
        else
        {
            CarCount = 0;
        }
        
        SelectCar();
    }
    public bool IsCarPurchase()
    {
        // The per-car key reads 0 when it was never written, so only bought cars and car 0 count
        // as owned.
        if(PlayerPrefs.GetInt("Purchasecar"+CarCount.ToString())==1) 
        {
            return true;
        }
       
        return false;
    }
    void SelectCar()
    {
        if (CarCount <= Playercar.Length - 1 && CarCount >= 0)
        {
            if (CarCount == 0)
            {
                CarPriceText.text = "Selected";
            }
            else
            {
                CarPriceText.text = "Price= " + CarPrice[CarCount].ToString()+ "$";
            }
        }
        // With CarCount one past the end, neither block runs and the previous car stays shown
        // until Update clamps the index.
        if (CarCount <= Playercar.Length - 1)
        {
           for(int a = 0; a <= Playercar.Length-1; a++)
            {
                if(a == CarCount)
                {
                    Playercar[a].SetActive(true);
                }
                else
                {
                    Playercar[a].SetActive(false);
                }
            }
        }
    }
    public void PurchaseCar()
    {
        int mycash = PlayerPrefs.GetInt("MyCash");
        if (CarCount> Playercar.Length - 1)
        {
            CarCount = Playercar.Length - 1;
        }
        if (CarCount < 0)
        {
            CarCount = 0;
        }
        // With 300 cash and a price of 250, the car is marked owned and 50 is left. With a price
        // of 400, NotEnoughcash is shown and nothing changes.
        if (CarPrice[CarCount]<= mycash)
        {
            PlayerPrefs.SetInt("Purchasecar" + CarCount.ToString(), 1);
            PlayerPrefs.SetInt("MyCash",mycash - CarPrice[CarCount]);
            mycash = PlayerPrefs.GetInt("MyCash");
            TotalCash.text = "Cash=  " + mycash.ToString()+"$";

        }
        else
        {
            NotEnoughcash.SetActive(true);
        }
    }
    public void SelectAndPlay()
    {
        if (PlayerPrefs.GetInt("Purchasecar" + CarCount.ToString()) == 1)
        {
            // Coming from the main menu, this returns home on the level panel; otherwise it goes
            // straight to gameplay in scene 2. ActiveCar is saved only for an owned car.
            if (HomeActivity.IsFromCarSelection)
            {
                SceneManager.LoadScene(0);
                HomeActivity.IsFromCarSelection = false;
                HomeActivity.IsLevel = true;
                PlayerPrefs.SetInt("ActiveCar", CarCount);
            }
            else
            {
                SceneManager.LoadScene(2);
                LoadingPanel.SetActive(true);
                PlayerPrefs.SetInt("ActiveCar", CarCount);
            }
        }
        else
        {
            SelectOthercar.SetActive(true);
        }
        
    }
    public void StoreVack()
    {
        if (HomeActivity.IsFromCarSelection)
        {
            HomeActivity.IsFromCarSelection = false;
            SceneManager.LoadScene(0);

            HomeActivity.IsLevel = false;
        }
        else
        {
            SceneManager.LoadScene(0);
            HomeActivity.IsLevel = true;
        }
    }
}
