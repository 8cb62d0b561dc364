using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
             // Restores normal time and the 0.02 physics step, since the game scene may leave them
             // slowed.
             Time.timeScale = 1;
		     Time.fixedDeltaTime = 0.02f;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back button, quits the app from the menu.
        if(Input.GetKeyDown(KeyCode.Escape) ) 
            {
               Application.Quit(); 
            } 
    }

    public void BTN_SHOP()
    {
        SceneManager.LoadScene("products"); 
    }

    public void BTN_GAME()
    {
        SceneManager.LoadScene("help"); 
    }

    public void BTN_Obratro()
    {
        Application.OpenURL("http://www.studio.example");
    }
}
