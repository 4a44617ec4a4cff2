using UnityEngine;

public class ShowHide : MonoBehaviour
{
    public GameObject Object;
    public float gapTime;
    private float temp = 0;
    private bool IsDisplay = true;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Effect();
    }

    public void Effect()
    {

        // temp is reset on every toggle, so visible and hidden phases each last at least gapTime.
        temp += Time.deltaTime;

        // With gapTime zero or less, the object toggles every frame.
        if (temp >= gapTime)
        {
            if (IsDisplay)
            {
                Object.gameObject.SetActive(false);
                IsDisplay = false;
                temp = 0;
            }
            else
            {
                Object.gameObject.SetActive(true);
                IsDisplay = true;
                temp = 0;
            }
        }

    }
}
