using UnityEngine;

public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager>
{
    public void navigateToScene(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }
}
