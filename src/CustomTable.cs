using UnityEngine;

public class CustomTable : MonoBehaviour
{
    public float cellWidth = 200;

    public void Reposition()
    {
        // Hidden children take no cell.
        float x = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            child.setLocalPositionX(x);
            x += cellWidth;
        }
    }
}
