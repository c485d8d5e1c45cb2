using UnityEngine;

/// <summary>
/// Gives user a feedback window
/// </summary>
public class RateUs : MonoBehaviour {

    public GameObject Hider;
    void Awake(){

    }
    // Use this for initialization
    public void Start () {
        // Setting RatedGame to 1 in RateUsClick makes the last condition false, so the window is
        // never shown again after one click.
        int MainMenuTimes = UserData.GetInt(  "MainMenuTimes" );

        // show the gui every 4th return to the menu, once level 3 is completed
        // and the game was not rated yet
        if (MainMenuTimes % 4 == 2 && UserData.GetInt("MaxLevelCompleted") >= 3 && UserData.GetInt("RatedGame") < 1){
            Hider.SetActive(true);
        }
	}

    public void RateUsClick()
    {
        UserData.SetInt("RatedGame", 1);
        Hider.SetActive(false);

        // Open store
        Application.OpenURL("https://play.google.com/store/apps/details?id=invasion.tower.defense.alien.td");
    }

}
