using UnityEngine;

public class TestVariable : MonoBehaviour {
   public int SelectedVehicle;
    public int level;

    // Use this for initialization
    void Awake () {
        // Overwrites the stored car and level on Awake, whatever the menus chose.
        PlayerPrefs.SetInt("ActiveCar", SelectedVehicle);
        PlayerPrefs.SetInt("CurrentLevel", level);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
