/*
 * Sets up the gameplay scene from saved choices. Only the level object at CurrentLevel stays
 * active, and the car at ActiveCar is moved to that level's spawn position and rotation.
 * CarPosition is indexed by level, so it needs an entry for every level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelControl : MonoBehaviour {
    [Header("Player cars")]
    public GameObject[] Cars;
    [Header("Levels")]
    public GameObject[] Levels;
    [Header("car Position")]
    public GameObject[] CarPosition;
    // Use this for initialization
    void Start () {

        for (int a = 0; a <= Levels.Length - 1; a++)
        {
            if(a == PlayerPrefs.GetInt("CurrentLevel"))
            {
                Levels[a].SetActive(true);
            }
            else
            {
                Levels[a].SetActive(false);
            }
        }
        Cars[PlayerPrefs.GetInt("ActiveCar")].transform.position = CarPosition[PlayerPrefs.GetInt("CurrentLevel")].transform.position;
        Cars[PlayerPrefs.GetInt("ActiveCar")].transform.rotation = CarPosition[PlayerPrefs.GetInt("CurrentLevel")].transform.rotation;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
