using UnityEngine;

public class Organ_logic : MonoBehaviour
{
    public GameObject g1, g2, g3;
    // Start is called before the first frame update
    void Start()
    {
        // Index 0 is never used; slots 1 to 3 hold the pieces, matching Random.Range(1,4), which
        // excludes 4.
        GameObject[] Order = new GameObject[7];
        Order[1] = g1;
        Order[2] = g2;
        Order[3] = g3;

        Vector3 v1 = new Vector3(4, 0, 0);
        Vector3 v2 = new Vector3(8, 0, 0);
        int rand1 = Random.Range(1,4);
        int rand2 = Random.Range(1,4);
        // Redraws until the two picks differ, so one piece shifts 4 and another 8.
        while (rand1 == rand2)
        {
            rand2 = Random.Range(1, 4);
        }
        Order[rand1].GetComponent<Transform>().position += v1;
        Order[rand2].GetComponent<Transform>().position += v2;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
