using UnityEngine;
using UnityEngine.UI;

public class ChangeColor : MonoBehaviour
{
    public float _time;
    public Color[] colors;
    public int colorIndex;
    // Start is called before the first frame update
    void Start()
    {
        colors = new Color[] {Color.white, Color.red, Color.green, Color.blue};
        // _time is both the first delay and the repeat period, in seconds.
        InvokeRepeating("ChangeCol", _time, _time);
    }

    /// <summary>
    /// Cycles white, red, green, blue, then wraps back to index 0.
    /// </summary>
    void ChangeCol()
    {
        GetComponent<Image>().color = colors[colorIndex];
        colorIndex++;
        if(colorIndex >= colors.Length)
        {
            colorIndex = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
