using UnityEngine;
using UnityEngine.SceneManagement;

public class game_start : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // GetKey fires every frame the key is held, so these checks repeat while held; Q clears
        // both saved records.
        if (Input.GetKey(KeyCode.Space))
        {
            SceneManager.LoadScene("01");
        }
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Input.GetKey(KeyCode.Q))
        {
            PlayerPrefs.SetInt("Maxsoccer_cnt", 0);
            PlayerPrefs.SetInt("game_die_cnt", 0);
        }
    }
}
