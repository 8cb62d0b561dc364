/*
 * Keeps a toggle button's sprite in step with the saved "son" preference and flips that preference
 * when pressed. Son reads the same key every frame, so a press changes the audio at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSon : MonoBehaviour
{
    public bool isTouched;
    public Sprite spriteActive;
    public Sprite spriteDesactive;

    // Start is called before the first frame update
    void Start()
    {
            // A missing key counts as on. A stored value other than 0 or 1 leaves isTouched and
            // the sprite as set in the inspector.
            if(!PlayerPrefs.HasKey("son"))
            {
                isTouched = true;
                GetComponent<Image>().sprite = spriteActive;
            }
            else if(PlayerPrefs.GetInt("son") == 1)
            {
                isTouched = true;
                GetComponent<Image>().sprite = spriteActive;
            }
            else if(PlayerPrefs.GetInt("son") == 0)
            {
                isTouched = false;
                GetComponent<Image>().sprite = spriteDesactive;
            }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SonButton()
    {
        // The state is flipped before saving, so the stored value is the new state: 1 for on, 0
        // for off.
        isTouched = !isTouched;
        if(isTouched)
        { 
            PlayerPrefs.SetInt("son", 1);
            GetComponent<Image>().sprite = spriteActive;
        }
        else
        { 
            PlayerPrefs.SetInt("son", 0);
            GetComponent<Image>().sprite = spriteDesactive;
        }
    }

}
