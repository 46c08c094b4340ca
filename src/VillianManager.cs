/*
 * Spawns villain objects as children of this transform and keeps the placed ones in a last-in list
 * so the latest can be undone. Each push and pop on that list is matched by the same call on
 * GG.AllObjectManager, and ClearMap destroys every child and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 악당 오브젝트를 관리하는 매니져
/// </summary>
public class VillianManager : MonoBehaviour {
    private List<GameObject> lastObject = new List<GameObject>();

    public MapEditManager mapManager;


    [HideInInspector]
    public Villian.TYPE selectedObjTypeNo;
    [HideInInspector]
    public GameObject selectedObject;

    public Sprite[] thumbImageList;

    public GameObject CreateObject(GameObject prefObj, Vector3 position) {
        GameObject go = Instantiate<GameObject>(prefObj);
        go.name = prefObj.name;
        go.transform.SetParent(transform);
        go.transform.localScale = prefObj.transform.localScale;
        // Flattening z to 0 puts every spawned object on one plane, whatever depth the caller
        // passed.
        position.z = 0;
        go.transform.position = position;

        return go;
    }

    public void AddObjectToLast(GameObject obj) {
        lastObject.Add(obj);

        GG.AllObjectManager.AddObjectToLast(obj);
    }

    public void RemoveLastObject() {
        if (lastObject.Count > 0) {
            GameObject go = lastObject[lastObject.Count - 1];
            lastObject.RemoveAt(lastObject.Count - 1);
            DestroyImmediate(go);
        }

        // This call runs even when lastObject is empty.
        GG.AllObjectManager.RemoveLastObject();
    }

    public void ClearMap() {
        int count = transform.childCount;
        // Walks indices from childCount - 1 down to 0, so destroying a child never shifts the
        // indices still to visit.
        while (count-- > 0) {
            GameObject go = transform.GetChild(count).gameObject;
            DestroyImmediate(go.gameObject);
        }

        // The list would otherwise hold references to objects that were just destroyed.
        lastObject.Clear();
    }
}
