using UnityEngine;

public class Runner_Rolate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 40 degrees per second about Z, independent of frame rate.
        this.transform.Rotate(0,0,40*Time.deltaTime);
    }
}
