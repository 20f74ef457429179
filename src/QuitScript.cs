using UnityEngine;

public class QuitScript : MonoBehaviour
{
    public GameObject quit;

    bool ShowADd;

    // Start is called before the first frame update
    void Start()
    {
        // Panel stays hidden until back is pressed.
        quit.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quit.SetActive(true);
        }
    }

    public void NoClick()
    {
        quit.SetActive(false);
    }
    public void YesClick()
    {
        Application.Quit();
}








}
