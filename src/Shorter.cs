using UnityEngine;

/// <summary>
/// Holds a container reference and has no behaviour of its own.
/// </summary>
public class Shorter : MonoBehaviour
{
    public GameObject productContener;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
