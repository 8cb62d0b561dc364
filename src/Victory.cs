using UnityEngine;
using UnityEngine.SceneManagement;

public class Victory : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Resets time in case the win came during slow motion.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
    }

    // Update is called once per frame
    void Update()
    {
           if(Input.GetKeyDown(KeyCode.Escape) ) 
            {
               SceneManager.LoadScene("menu"); 
            } 
    }

    public void Replay()
    {
        SceneManager.LoadScene("game");
    }

    /// <summary>
    /// Opens the phone dialer with the shop's number.
    /// </summary>
    public void GetMyArticle()
    {
        Application.OpenURL("tel:+15555550100");
    }
    
    
}
