/*
 * Picks a random sprite for the next figure that LineCreator places. randomPlayer writes TeamColor
 * at a random index into licrtr.currentsprite. LineCreator.Update calls it just before
 * instantiating the figure, so the sprite is set before it is applied.
 */
using UnityEngine;

public class teamColor : MonoBehaviour
{
    public Sprite[] TeamColor;
    public LineCreator licrtr;

   public void randomPlayer()
    {
        // Random.Range(0, 12) returns 0 to 11, so TeamColor needs at least twelve sprites. Every
        // case assigns TeamColor[a], so the switch behaves like one direct assignment.
        int a = Random.Range(0, 12);
       
        switch (a)
        {
            case 0:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 1:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 2:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 3:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 4:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 5:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 6:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 7:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 8:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 9:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 10:
                licrtr.currentsprite = TeamColor[a];
                break;
            case 11:
                licrtr.currentsprite = TeamColor[a];
                break;

        }

    }

   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
