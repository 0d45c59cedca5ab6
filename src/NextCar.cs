/*
 * Cycles through a set of car models with one on-screen button and loads a scene from a second
 * button.
 */
using UnityEngine;

public class NextCar : MonoBehaviour
{
    public GameObject[] cars;
    private int i;

    private void OnGUI()
    {
        // Immediate-mode buttons are rebuilt on every OnGUI pass; the first is centred near the
        // bottom of the screen.
        if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height - 70, 200, 50), "ChangeCar"))
        {
            SelectNext();
        }
        if (GUI.Button(new Rect(100, 70, 200, 50), "Go to City"))
        {
            clickStart();
        }
    }

    private void Start()
    {
        // All cars are hidden and then the first is shown, so cars must not be empty.
        i = 0;
        while (i <= cars.Length - 1)
        {
            cars[i].SetActive(false);
            i++;
        }
        cars[0].SetActive(true);
        i = 0;
    }

    private void Update()
    {
    }

    private void SelectNext()
    {
        cars[i].SetActive(false);
        // After the last car, the selection wraps back to the first.
        if (i == cars.Length - 1)
        {
            i = 0;
        }
        else
        {
            i++;
        }
        cars[i].SetActive(true);
    }

    public void clickStart()
    {
        // Scene loading goes through TransitionManager.
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("MafiaCity");
    }
}
