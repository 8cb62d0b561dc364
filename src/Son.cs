/*
 * Keeps one audio object alive across scene loads and turns its AudioListener and AudioSource on
 * or off from the saved "son" value every frame.
 */
using UnityEngine;

public class Son : MonoBehaviour
{
    public int son;
    public GameObject[] sonObjects;
    private void Awake() 
    {
        DontDestroyOnLoad(gameObject.transform);
    }
    void Start()
    {
            
            // On the first run the key is written as 1, so sound starts enabled.
            if(!PlayerPrefs.HasKey("son"))
            {
                PlayerPrefs.SetInt("son", 1);
            }
            else
            {
                son = PlayerPrefs.GetInt("son");
            }
        
    }

    void Update()
    {
        sonObjects = GameObject.FindGameObjectsWithTag("son");
        // When a loaded scene brings another object tagged "son", the second one found is
        // destroyed.
        if(sonObjects.Length > 1)
        {
            Destroy(sonObjects[1]);
        }

        son = PlayerPrefs.GetInt("son");

        // Values other than 0 or 1 leave both components as they are.
        if(son == 1)
        {
            GetComponent<AudioListener>().enabled = true;
            GetComponent<AudioSource>().enabled = true;
        }
        else  if(son == 0)
        {
           GetComponent<AudioListener>().enabled = false;
           GetComponent<AudioSource>().enabled = false; 
        }
        

    }
}
