using UnityEngine;


public class LineCreator : MonoBehaviour
{
    public Player plyr;
    public teamColor tmclr;
    public GameObject goatimage;
    public GameObject goatposition;
    Line activeLine;
    public GameObject instantPOS;
    Transform mousePos;
    GameObject currentgoat;
    public Sprite currentsprite;



   


    void Start()
    {
        mousePos = instantPOS.transform;
    }



    /// <summary>
    /// Hides the game-over panel, returns the player at rest to its start point and zeroes the score.
    /// </summary>
    public void replay()//replay function baiscly changes the gameobejct active state to false and puts the player back to position and reset score to 0
    {
        plyr.gameoverpnl.SetActive(false);
        
        // Same start position as MenuSlider uses, so all three resets must be changed together.
        plyr.gameObject.transform.position = new Vector3(0f, 12f, -9.67f);
        plyr.rb.velocity = Vector2.zero;
        plyr.score = 0;
        plyr.scoretext.text = plyr.score.ToString();
    }

    /// <summary>
    /// Mouse-down is polled once a frame, so each click places one figure.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            
            

            // Only one figure exists at a time; the previous one is removed before the next is
            // placed.
            if( currentgoat != null)
            {
                Destroy(currentgoat, 0.1f);
            }

            instantPOS.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos = instantPOS.transform;
            // Keeps the click's x and y but sets z just in front of goatposition.
            mousePos.position = new Vector3(mousePos.position.x, mousePos.position.y, goatposition.transform.position.z + 0.3f);
            Debug.Log("enter instantiat");
            // Must run before Instantiate, because randomPlayer writes the currentsprite used just
            // below.
            tmclr.randomPlayer();

            // The figure is parented to instantPOS, so it follows that transform when it moves.
            currentgoat = Instantiate(goatimage, mousePos);
            currentgoat.GetComponent<SpriteRenderer>().sprite = currentsprite;


        }

    }
}
