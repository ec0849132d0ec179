using UnityEngine;

/// <summary>
/// Empty component with no sound logic yet.
/// </summary>
public class SoundManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
