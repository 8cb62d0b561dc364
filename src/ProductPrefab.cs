using UnityEngine;

public class ProductPrefab : MonoBehaviour
{
    

    public float speed;


    private void Awake() 
    {
        // Each product copies the spawner's current productSpeed, so later hardLevel changes
        // affect only items spawned afterwards.
        if(GameObject.Find("SpawnManager").activeSelf)
    
        speed = GameObject.Find("SpawnManager").GetComponent<SpawnManager>().productSpeed;
    }

    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        // Scaled by the normal fixed step, so a speed of 300 gives 300 × 0.02 = 6 units per second
        // downward, and slow motion slows it through timeScale alone.
        GetComponent<Rigidbody2D>().velocity = -Vector2.up * speed * 0.02f;
    }
}
