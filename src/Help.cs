using UnityEngine;
using UnityEngine.SceneManagement;

public class Help : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
            // Escape, which is also the Android back button, returns to the menu scene.
            if(Input.GetKeyDown(KeyCode.Escape) ) 
            {
               SceneManager.LoadScene("menu"); 
            }
    }

    public void BTN_Start(){
        SceneManager.LoadScene("game");
    }
    
}
