using UnityEngine;

public class ShowHide : MonoBehaviour
{
    public GameObject Object;
    public float gapTime;
    private float elapsed = 0;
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

        // elapsed is reset on every toggle, so visible and hidden phases each last at least gapTime.
        elapsed += Time.deltaTime;

        // With gapTime zero or less, the object toggles every frame.
        if (elapsed >= gapTime)
        {
            if (IsDisplay)
            {
                Object.SetActive(false);
                IsDisplay = false;
                elapsed = 0;
            }
            else
            {
                Object.SetActive(true);
                IsDisplay = true;
                elapsed = 0;
            }
        }

    }
}
