using UnityEngine;

public class Slide : MonoBehaviour
{
    public float slideTime;
    public GameObject spriteObject;
    public Sprite [] Sprites;
    private int slideIndex;
    // Start is called before the first frame update
    void Start()
    {
        // The first slide shows at once, then a new one every slideTime seconds.
        InvokeRepeating("Slider", 0, slideTime); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Shows the current sprite, replays "slideAnim", and wraps to the first sprite after the last.
    /// </summary>
    public void Slider()
    {
        spriteObject.GetComponent<SpriteRenderer>().sprite = Sprites[slideIndex];  
        slideIndex ++;
        spriteObject.GetComponent<Animation>().Play("slideAnim");
        if(slideIndex >= Sprites.Length)
        {
            slideIndex =0;
        }
    }
}
