using UnityEngine;

public class Runner_Destory : MonoBehaviour
{
    private Transform tr1,tr2;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "Player" in the scene when this starts.
        tr1=GameObject.Find("Player").GetComponent<Transform>();
        tr2=gameObject.GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player is more than 15 units past, this object is removed one second later.
        if(tr1.position.x>tr2.position.x+15){
            Destroy(gameObject,1);
        }
    }
}
