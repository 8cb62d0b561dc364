/*
 * Moves the player to the pointer each frame, lets buttons step it between three lane positions,
 * and resolves collisions with falling products. A point hit spawns a particle and a floating
 * points text and increments the score held on the "Score" object. Any other hit spawns the other
 * particle, shows gameOverImage and deactivates the "SpawnManager" object. Sounds play only while
 * the saved "son" value is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The player follows the pointer. Hitting a "mibetro"-tagged item scores a point, and hitting
/// anything else ends the round.
/// </summary>
public class player : MonoBehaviour
{
    public Transform leftPos;
    public Transform centerPos;
    public Transform rightPos;

    public GameObject gameOverImage;
    public GameObject trueExplodeParticle;
    public GameObject falseExplodeParticle;
    public AudioClip explodeAudio;
    public AudioClip gameOverAudio;
    AudioSource audi;
    public GameObject pointsText;
    public Transform centerScreen;

    
    // Start is called before the first frame update
    void Start()
    {
       gameOverImage.SetActive(false);
       audi = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) ) 
        {
            // Time settings are restored before leaving, since a slow motion started by
            // SpawnManager may still be running and timeScale carries over to the menu.
            Time.timeScale = 1;
		    Time.fixedDeltaTime = 0.02f;
            SceneManager.LoadScene("menu");
        }

        Vector3 cursorInstantPos = Input.mousePosition;
        // After game over, the pointer's screen pixels are written as the position without
        // conversion to world coordinates.
        if(!gameOverImage.activeSelf)
        {
          cursorInstantPos = Camera.main.ScreenToWorldPoint(cursorInstantPos);
        }

        transform.position = new Vector2(cursorInstantPos.x, cursorInstantPos.y);
    }

    public void BTN_RIGHT()
    {
        // Vector3 == compares with a small tolerance. Any position other than left or center
        // counts as right, so the player stays at right. Update overwrites the position with the
        // pointer on the next frame.
        if(transform.position == leftPos.position)
        {
            transform.position = centerPos.position;
        }
        else if(transform.position == centerPos.position)
        {
            transform.position = rightPos.position;
        }
        else
        {
            transform.position = rightPos.position;
        }
    }

    public void BTN_LEFT()
    {
        if(transform.position == leftPos.position)
        {
            transform.position = leftPos.position;
        }
        else if(transform.position == centerPos.position)
        {
            transform.position = leftPos.position;
        }
        else
        {
            transform.position = centerPos.position;
        }
    }

    public void OnCollisionEnter2D(Collision2D col)
    {
        if(col.collider.gameObject.tag == "mibetro")
        {
            if(PlayerPrefs.GetInt("son") == 1)
            {
                audi.PlayOneShot(explodeAudio);
            }
            GameObject expInstantiate = Instantiate(trueExplodeParticle, transform.position, Quaternion.Euler(0, 0, 45));
            GameObject ptseffect = Instantiate(pointsText, centerScreen.position, Quaternion.identity);
            Destroy(expInstantiate, 2);
            Destroy(ptseffect, 0.5f);
            Destroy(col.gameObject);
            // Score's next Update clamps the value, updates the best score and checks for victory.
            GameObject.Find("Score").GetComponent<Score>().score ++;
        }
        else
        {
            if(PlayerPrefs.GetInt("son") == 1)
            {
                audi.PlayOneShot(gameOverAudio);
            }
            GameObject expInstantiate2 = Instantiate(falseExplodeParticle, transform.position, Quaternion.Euler(0, 0, 45)); 
            Destroy(expInstantiate2, 2);
            Destroy(col.gameObject);
            // This runs only once because GameObject.Find finds only active objects, so after the
            // first game over the lookup would return null.
            if(!gameOverImage.activeSelf)
            {
               gameOverImage.SetActive(true);
               GameObject.Find("SpawnManager").SetActive(false);
            }
        }
    }
}
