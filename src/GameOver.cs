using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds a Player reference in plr but has no behaviour of its own.
/// </summary>
public class GameOver : MonoBehaviour
{
    public Player plr;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
