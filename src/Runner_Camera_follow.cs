/*
 * Keeps the camera at a fixed offset from the player body, repositioning it every physics step so
 * the view tracks the runner.
 */
using UnityEngine;
public class Runner_Camera_follow: MonoBehaviour
{
    public GameObject player_body;
    private Transform Camera_tr1;
    private Transform player_tr1;
    private Vector3 offset=new Vector3(7, 1, -10);

    // Start is called before the first frame update
    void Start()
    {
        player_tr1 = player_body.GetComponent<Transform>();
        Camera_tr1 = gameObject.GetComponent<Transform>();
    }

    void FixedUpdate(){
        Camera_tr1.position=player_tr1.position+offset;
    }
}
