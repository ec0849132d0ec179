/*
 * Tracks the player's score and a high score kept in PlayerPrefs under "hightscore", which Start
 * seeds with 0 when the key is missing. Each trigger contact with a collider not tagged "Limit"
 * plays a random goat clip and adds one point. Touching a "Limit" collider plays the whistle,
 * shows the game-over panel with the final score, and stores a new best if one was reached.
 * Pressing the "Play" button makes the rigidbody dynamic so physics starts moving it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public GameObject gameoverpnl;

    public Rigidbody2D rb;

    public Text scoretext;
    public Text scoretextOngameOver;
    public AudioClip Whistle;
    public int score;
    /// <summary>
    /// Needs at least six clips, because this class and MenuSlider both index it with
    /// Random.Range(0, 6).
    /// </summary>
    public AudioClip[] goatsound;
    public int hightscoreNumber;
    public Text HightScoreText;
   


    void Start()
    {
        if (!PlayerPrefs.HasKey("hightscore"))//Check if playerprefs has been init(Inicialized)
        {
            //Set playerprefs to 0
            PlayerPrefs.SetInt("hightscore", 0);
            hightscoreNumber = 0;
        }
        else
        {
            hightscoreNumber = PlayerPrefs.GetInt("hightscore");
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
            {
                if(collision.gameObject.tag == "Limit")
                {

                Debug.Log("Limit reached");

                AudioSource.PlayClipAtPoint(Whistle, Camera.main.transform.position);
                    scoretextOngameOver.text = score.ToString();

                    gameoverpnl.SetActive(true);

                // Only a strictly higher score replaces the best. With a score of 7 and a best of
                // 7, the else branch runs and shows the stored 7.
                if (score > hightscoreNumber)
                {
                    hightscoreNumber = score;
                    HightScoreText.text = hightscoreNumber.ToString();
                    PlayerPrefs.SetInt("hightscore", hightscoreNumber);
                } else
                {
                  HightScoreText.text = PlayerPrefs.GetInt("hightscore").ToString();
                }

            } else
                 {
                    // Integer Random.Range excludes its upper bound, so a is 0 to 5.
                    int a = Random.Range(0, 6);
                    Debug.Log("on colision");
                 AudioSource.PlayClipAtPoint(goatsound[a],Camera.main.transform.position);
                    score++;
                    scoretext.text = score.ToString();
                    Debug.Log("Else reached");
                 }
    }

    void replay()
    {
        gameoverpnl.SetActive(false);
    }

    private void Update()
    {

        if(Input.GetButtonDown("Play"))
        {
            rb.bodyType = RigidbodyType2D.Dynamic;

        }




    }

}
