using UnityEngine;

/// <summary>
/// No behaviour; both methods are empty.
/// </summary>
public class Sava_logic : MonoBehaviour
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
