using UnityEngine;
using System.Collections.Generic;

public class DynamicTable : MonoBehaviour
{
    public List<T> getChildrenList<T>() where T : Component
    {
        List<T> list = new List<T>();
        for (int i = 0; i < transform.childCount; i++)
        {
            list.Add(transform.GetChild(i).GetComponent<T>());
        }
        return list;
    }
}
