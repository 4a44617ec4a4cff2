using UnityEngine;
using UnityEngine.UI;

public class Maxsoccer_logic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rereads the saved best score every frame, so a reset shows immediately.
        gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("Maxsoccer_cnt").ToString();
    }
}
