using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Line segment whose trigger removes it shortly after anything enters it.
/// </summary>
public class Line : MonoBehaviour
{
    public LineRenderer lineRenderer;//References for the line renderer
    public EdgeCollider2D edgeCol;//Referneces for the edge collider

    List<Vector2> points;//List of points


    private void OnTriggerEnter2D(Collider2D collision)//simple ontrigger that just destroys the line 0.1secs after something reachs it.
    {
        Debug.Log("on colision");
        
        // The 0.1 second delay lets the current contact finish before the object goes away.
        Destroy(this.gameObject, 0.1f);
    }





}
