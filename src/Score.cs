/*
 * Tracks the current score, saves a best score, and loads the victory scene when the score reaches
 * a target that rises by 50 after each win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour
{
    public int score;
    public int bestScore;
    public int ScoreForWin;
    public Text scoreText;
    public Text bestScoreText;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.HasKey("bestScore"))
        {
           bestScore = PlayerPrefs.GetInt("bestScore");
        }

        if(!PlayerPrefs.HasKey("ScoreForWin"))
        {
            ScoreForWin = 100; 
        }
        else
        {
           // A stored 100 gives a target of 150. With no stored value the target is 100.
           ScoreForWin = PlayerPrefs.GetInt("ScoreForWin") + 50;
        }
    }

    // Update is called once per frame
    void Update()
    {

       // Other scripts change score directly, and this clamp keeps it from showing below zero.
       if(score <= 0)
       {
        score = 0;
       }

       if(score > bestScore)
       {
        bestScore = score;
        PlayerPrefs.SetInt("bestScore", bestScore);
       }

       

        scoreText.text = "Score: " + score;
        bestScoreText.text = "Bscore: " + bestScore;

       if(score >= ScoreForWin)
        {
            // Saving the reached target is what makes the next round's target 50 higher.
            PlayerPrefs.SetInt("ScoreForWin", ScoreForWin);
            SceneManager.LoadScene("victory");
        } 
    }
}
