/*
 * Spawns one of four obstacle prefabs 17 units ahead each time this object advances another 15
 * units along x.
 */
using UnityEngine;

public class Runner_Create : MonoBehaviour
{
    public GameObject g1,g2,g3,g4;
    private Transform tr1,tr2;
    private int randnum;
    private string rands;
    private GameObject[] Organ=new GameObject[10];
    private int cnt=1;
    private Vector3 spawn_pos=new Vector3(10,0,0);
    // Start is called before the first frame update
    void Start()
    {
        tr1=gameObject.GetComponent<Transform>();
        Organ[1]=g1;
        Organ[2]=g2;
        Organ[3]=g3;
        Organ[4]=g4;
    }

    // Update is called once per frame
    void Update()
    {
        // Integer division makes this fire once per 15-unit stretch: with cnt 1 it fires at x 5,
        // then with cnt 2 at x 20.
        if(((int)tr1.position.x+10)/15==cnt){
            cnt+=1;
            spawn_pos=new Vector3(17+this.transform.position.x,-0.6f,0);
            randnum=Random.Range(1,5);
            Instantiate(Organ[randnum],spawn_pos,Quaternion.identity);
        }
    }
}
