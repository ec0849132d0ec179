using UnityEngine;


public class MenuSlider : MonoBehaviour
{
    public Animator INtroanim;//animator for the introcanvas
    public Player Plyr;

    public void quit()//quit funcation that quits the applications
    {
        Application.Quit();
    }

    /// <summary>
    /// Starts a round: plays a sound, slides the intro away, wakes the body and resets score and
    /// position.
    /// </summary>
    public void introSlideOut()
    {
        // Range's int upper bound is exclusive, so goatsound needs at least six clips.
        int a = Random.Range(0, 6);//random numer variable from 0-5
        AudioSource.PlayClipAtPoint(Plyr.goatsound[a], Camera.main.transform.position);//playing random goat sound
        INtroanim.SetTrigger("Out"); //animator trigger that slides out the the intro canvas
        // Wakes the body that ExitFromGame put to sleep.
        Plyr.GetComponent<Rigidbody2D>().WakeUp();//simple Wake up from sleeping fucntion so we can play the game again
        Plyr.score = 0;//reset score to 0
        Plyr.scoretext.text = "0";//reset scoretext to 0 to lazy to use tostring
        Plyr.gameObject.transform.position = new Vector3(0f, 12f, -9.67f);//reset the position of the player
    }

    /// <summary>
    /// Returns to the intro with the body asleep, score zeroed and the panel hidden.
    /// </summary>
    public void ExitFromGame()
    {
        INtroanim.SetTrigger("In");
        Plyr.GetComponent<Rigidbody2D>().Sleep();//set player to sleeper and no longer apply postion to him 
        Plyr.score = 0;
        Plyr.scoretext.text = "0";
        Plyr.gameoverpnl.SetActive(false);
        Plyr.gameObject.transform.position = new Vector3(0f, 12f, -9.67f);
    }

    public void introSlideIn()
    {
        INtroanim.SetTrigger("In");//animator trigger that slides in the the intro canvas

    }

    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
     {
          
     }
}
