/*
 * Drives the runner: FixedUpdate moves it right until death, jumps while input is held and the
 * ground flag is set, and turns the body back toward 180 degrees on z. Update samples Space or
 * left mouse into getkey for the physics step. Collisions and triggers set the ground flag. A
 * "Die" trigger stores the best score and death count in PlayerPrefs, shows the particle, hides
 * the sprite and reloads "start" after 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Runner_Player_logic : MonoBehaviour
{
    public GameObject die_particle;
    
    private Rigidbody rg1;
    private TextMesh die_text;
    private Transform body;
    private GameObject player_see;
    private bool die_now;
    private Vector3 move;
    private GameObject ui_score;
    public float runner_speed=1;
    public float runner_mJumpSpeed=1;
    private bool ground;
    private bool getkey;
    private float rotate_speed=3.5f;
    private Quaternion targetAngles= Quaternion.Euler(0f, 0f, 180f);
    // Start is called before the first frame update
    void Start()
    {
        player_see=GameObject.Find("body_001");
        ui_score=GameObject.Find("Soccer1");
        rg1=gameObject.GetComponent<Rigidbody>();
        die_now=false;
        die_text=GameObject.Find("diecnt").GetComponent<TextMesh>();
        body=GameObject.Find("body").GetComponent<Transform>();
        // The move vector is built once here, so changing runner_speed later does not change the
        // motion.
        move=new Vector3(runner_speed,0,0);
        if (PlayerPrefs.GetInt("game_die_cnt") > 0)
        {
            // The stored count covers earlier deaths, so adding one gives this attempt's number;
            // on a first attempt the text is left as set in the scene.
            die_text.text = "Your's " + (PlayerPrefs.GetInt("game_die_cnt") + 1).ToString() + " Try";
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space) ||Input.GetKey(KeyCode.Mouse0))
        {
            getkey = true;

        }
        else if (Input.GetKeyUp(KeyCode.Space)|| Input.GetKeyUp(KeyCode.Mouse0))
        {
            getkey = false;
        }
        
    }
    void FixedUpdate()
    {
        // The cast comes before the division, so an x of 23.7 becomes 23 and shows as 4.
        ui_score.GetComponent<Text>().text=((int)body.position.x/5).ToString();
        
        if(!die_now){
            transform.Translate(move*Time.deltaTime, Space.World);
            transform.rotation=Quaternion.LookRotation(Vector3.forward, Vector3.up);
        }
        if (getkey && ground)
        {
            // Clearing ground stops a held key from jumping again until a ground collision or a
            // jumpflag trigger sets it back.
            rg1.velocity+=new Vector3(0,5,0);
            rg1.AddForce(Vector3.up * runner_mJumpSpeed);
            
            // Resetting to identity first makes the body swing a full 180 degrees after each jump.
            body.rotation = Quaternion.identity;
            ground = false;
        }
        body.rotation = Quaternion.Slerp(body.rotation, targetAngles, rotate_speed * Time.deltaTime);
        if (Quaternion.Angle(targetAngles, body.rotation) < 1f)
        {
            // Snaps to the target once within a degree, since Slerp only approaches it.
            body.rotation = targetAngles;
        }
    }
    void OnCollisionEnter (Collision coll)
    {
        if (coll.gameObject.tag == "ground")
        {
            ground=true;
        }
    }
    private void OnTriggerExit(Collider coll)
    { 
        if (coll.gameObject.tag == "jumpflag")
        {
            ground = false;
            player_see.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }
    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "jumpflag")
        {
            ground = true;
            player_see.GetComponent<SpriteRenderer>().color = Color.yellow;
        }
        if (coll.gameObject.tag == "Die")
        {
            
            if((int)body.position.x/5>PlayerPrefs.GetInt("Maxsoccer_cnt")){
                PlayerPrefs.SetInt("Maxsoccer_cnt",(int)(body.position.x/5));
            }
            die_particle.SetActive(true);
            GameObject.Find("body_001").GetComponent<SpriteRenderer>().enabled=false;
            PlayerPrefs.SetInt("game_die_cnt",PlayerPrefs.GetInt("game_die_cnt")+1);
            
            die_now=true;
            // die_now halts the forward movement during this delay.
            Invoke("LoadScenes",0.3f);
        }
    }
    public void LoadScenes(){
        
        SceneManager.LoadScene("start");
    }
}
