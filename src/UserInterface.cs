using UnityEngine;
using System.Collections.Generic;

public class UserInterface : CustomUnitySingleton<UserInterface>
{
    // Indexed by ScreenName.
    public GameObject[] screens;
    public GameObject storePanel;

    private GameObject basePanel;
    private List<GameObject> panels = new List<GameObject>();

    private void Start()
    {
        changeScreen(ScreenName.LevelSelect);
    }

    public void changeScreen(ScreenName screenName)
    {
        foreach (var screen in screens)
        {
            screen.SetActive(false);
        }
        screens[(int)screenName].SetActive(true);
    }

    public void setBasePanel(GameObject panel)
    {
        basePanel = panel;
        panel.SetActive(true);
    }

    public void setPanelEnabled()
    {
        while (panels.Count > 0) goBack();
    }

    public void goToPanel(GameObject panel)
    {
        panels.Add(panel);
        panel.SetActive(true);
    }

    public void goBack()
    {
        if (panels.Count == 0) return;
        panels[panels.Count - 1].SetActive(false);
        panels.RemoveAt(panels.Count - 1);
    }

    public bool isPanelActive(GameObject panel)
    {
        return panels.Count > 0 ? panels[panels.Count - 1] == panel : basePanel == panel;
    }

    public void setNewBasePanel(GameObject panel, System.Action onDone = null)
    {
        setPanelEnabled();
        if (basePanel != null) basePanel.SetActive(false);
        basePanel = panel;
        if (panel != null) panel.SetActive(true);
        if (onDone != null) onDone();
    }
}
