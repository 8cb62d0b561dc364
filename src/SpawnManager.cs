/*
 * After a two-second countdown, spawns falling products, each tagged and given a logo from the
 * matching array, and raises the difficulty using the score read from the "Score" object each
 * frame. Spawning is gated by canSpawn: SpawnProducts clears it and the wait coroutine restores it
 * after timeBetweenSpawn. At each threshold, hardLevel sets a new spawn interval and speed and
 * starts SlowMvt, a brief slow motion with a warning image. ChangeColor recolours the player and
 * background once time is back to normal speed. player deactivates this object on game over, which
 * stops its Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Spawns falling products tagged either "mibetro" or "other", each with a matching logo, and
/// raises the difficulty at set scores.
/// </summary>
public class SpawnManager : MonoBehaviour
{
    public GameObject[] productPrefabs;
    public Vector3[] spawnPositions;
    public float timeBetweenSpawn;   
    GameObject player;
    Vector3 playerPos;
    public bool canSpawn;
    public int score;
    Color[] colors;
   Color[] bgColors;

    public int tagId;
    public GameObject[] logos2k7;
    public GameObject[] otherLogos;
    public GameObject imageAttention;

    public bool canStartPlaying;
    public Text startPlayingText;
    public GameObject bg;
    public GameObject my_player;
    private bool canChCol;
    private int levelScore;
    
   private void Awake() 
    {
      // timeScale is global and carries over scene loads. Resetting it here means a reload during
      // slow motion, such as through BTN_RETRY, starts at normal speed.
      Time.timeScale = 1;
      Time.fixedDeltaTime = 0.02f;
    }
    // Start is called before the first frame update
    IEnumerator Start()
    {
        // SpawnProducts also runs every frame from Update, and canSpawn limits both paths to one
        // product per interval. The first invoke at 2 seconds lines up with the four half-second
        // countdown steps.
        InvokeRepeating("SpawnProducts", 2, timeBetweenSpawn); 
        canSpawn = true;
        colors = new Color[] {Color.red, Color.blue, Color.green, Color.black};
        bgColors = new Color[]{new Color(1f, 0.36f, 0, 1),new Color(0, 1f, 0.19f, 1), new Color(1, 0, 0.09f, 1), new Color(1, 1, 0, 1), new Color(0, 1, 1, 1), new Color(1, 1, 1, 1)};
        imageAttention.SetActive(false);
        canChCol = true;
        // Spawning stays blocked until the countdown sets this to true.
        canStartPlaying = false;
        startPlayingText.text = "3";
        yield return new WaitForSeconds(0.5f);
        startPlayingText.text = "2";
        yield return new WaitForSeconds(0.5f);
        startPlayingText.text = "1";
        yield return new WaitForSeconds(0.5f);
        startPlayingText.text = "GO";
        yield return new WaitForSeconds(0.5f);
        startPlayingText.gameObject.SetActive(false);
        canStartPlaying = true;
        Debug.Log("commence");

    }

    // Update is called once per frame
    void Update()
    {
         SpawnProducts();
         score = GameObject.Find("Score").GetComponent<Score>().score;
         hardLevel();
         ChangeColor();
    }

    /// <summary>
    /// The default of 5 is replaced by hardLevel from score 10 on. ProductPrefab multiplies this
    /// value by the normal fixed step, 0.02.
    /// </summary>
    public float productSpeed = 5;

    public void SpawnProducts()
    {
         if(canSpawn && canStartPlaying)
        {
            // Random.Range with ints excludes the upper bound, so tagId is 1 or 2 and each index
            // stays inside its array.
            int productRange = Random.Range(0, productPrefabs.Length);
            int spawnRange = Random.Range(0, spawnPositions.Length);
            int colRange = Random.Range(0, colors.Length);
            tagId = Random.Range(1, 3);

           GameObject insProduc = Instantiate(productPrefabs[productRange], spawnPositions[spawnRange], Quaternion.identity); 

           if(tagId == 1)
            {
                insProduc.tag = "mibetro";
                int randomLogos2k7 = Random.Range(0, logos2k7.Length);
                // The logo is placed at the product's first child and parented to the product, so
                // it falls with the product and is destroyed with it. Each prefab therefore needs
                // at least one child.
                GameObject productLogo = Instantiate(logos2k7[randomLogos2k7], insProduc.transform.GetChild(0).transform.position, Quaternion.identity);
                productLogo.transform.parent = insProduc.transform;
            }
            else if(tagId == 2)
            {
                insProduc.tag = "other";
                int randomOtherLogos = Random.Range(0, otherLogos.Length);
                GameObject productLogo2 = Instantiate(otherLogos[randomOtherLogos], insProduc.transform.GetChild(0).transform.position, Quaternion.identity);
                productLogo2.transform.parent = insProduc.transform;

            }


            insProduc.GetComponent<SpriteRenderer>().color = colors[colRange];

            // Products still alive after 5 seconds are removed.
            Destroy(insProduc, 5);

            canSpawn = false;
            // wait reads timeBetweenSpawn when it starts, so an interval changed by hardLevel
            // takes effect from the next spawn on.
            StartCoroutine(wait());
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(timeBetweenSpawn);
        canSpawn = true;
    }

    /// <summary>
    /// Runs every frame, but applies a threshold's values, the slow-motion and the colour flag only
    /// on the frame the score changes to it.
    /// </summary>
    public void hardLevel()
    {
        // For example, when the score goes from 9 to 10, the first frame at 10 sets a 1-second
        // interval and speed 300. Every later frame at 10 returns here.
        if(score == levelScore) return;
        levelScore = score;
        if(score == 10)
        {
            timeBetweenSpawn = 1;
            // ProductPrefab reads productSpeed in its Awake, so only products spawned after this
            // change fall at the new speed.
            productSpeed = 300;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 20)
        {
            timeBetweenSpawn = 0.5f;
            productSpeed = 400;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 30)
        {
            timeBetweenSpawn = 0.6f;
            productSpeed = 500;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 40)
        {
            timeBetweenSpawn = 1;
            productSpeed = 600;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 50)
        {
            timeBetweenSpawn = 0.7f;
            productSpeed = 500;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 60)
        {
            timeBetweenSpawn = 1;
            productSpeed = 500;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 70)
        {
            timeBetweenSpawn = 0.6f;
            productSpeed = 500;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 80)
        {
            timeBetweenSpawn = 0.1f;
            productSpeed = 500;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 90)
        {
            timeBetweenSpawn = 0.06f;
            productSpeed = 500;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 100)
        {
            timeBetweenSpawn = 0.06f;
            productSpeed = 200;
            SlowMvt();
            canChCol = true;
        }
        else if(score == 150)
        {
            timeBetweenSpawn = 0.1f;
            productSpeed = 1000;
            SlowMvt();
            canChCol = true;
        }
    }

    public void BTN_RETRY()
    {
        // Reloads the current scene, and Awake then resets the time settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void SlowMvt()
    {
        // fixedDeltaTime scales with timeScale: 0.02 × 0.3 = 0.006. Physics therefore still steps
        // about 50 times per real second during slow motion.
        Time.timeScale = 0.3f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
        imageAttention.SetActive(true);
        StartCoroutine(slowWait());
    }

    IEnumerator slowWait()
    {
        // WaitForSeconds counts scaled time, so at timeScale 0.3 this lasts about 3.3 real
        // seconds.
        yield return new WaitForSeconds(1);
        Time.timeScale = 1f;
        imageAttention.SetActive(false);
        Time.fixedDeltaTime = 0.02f;
    }

    void ChangeColor()
    {
        // Runs only at normal speed, so the recolour requested at a threshold waits until slowWait
        // ends. The exact comparison works because slowWait assigns 1f.
        if(Time.timeScale == 1f)
        {
           int colIndex = 0;
            if(canChCol)
           {
            colIndex = Random.Range(0, bgColors.Length);
            canChCol = false;
            // The player and the background get the same colour from bgColors.
            my_player.GetComponent<SpriteRenderer>().color = bgColors[colIndex];
            bg.GetComponent<SpriteRenderer>().color = bgColors[colIndex];
           }
        }
    }

    
}
