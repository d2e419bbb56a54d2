/*
 * Lazily created singleton that instantiates prefabs loaded from Resources under a parent
 * transform, resetting each copy to zero local position and unit scale, and switches which layer
 * the UI camera sends events to.
 */
using UnityEngine;

public class CreatUI : MonoBehaviour
{

    private static CreatUI _instance;

    public static CreatUI getInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("CreatUI").AddComponent<CreatUI>();
        }
        return _instance;
    }

    /// <summary>
            /// 创建UI
            /// </summary>
    public GameObject creatPanel(string panelurl,string parentName= "UI Root/Camera")
    {
        // parentName is a scene path looked up with GameObject.Find; the copy is first placed at
        // the parent's world position, then reparented.
        GameObject go = Instantiate(Resources.Load(panelurl) as GameObject, GameObject.Find(parentName).transform.position, Quaternion.identity);
        go.transform.parent = GameObject.Find(parentName).transform;
        // Reparenting keeps the world position, so the local offset is zeroed afterward; scale is
        // reset because reparenting adjusts localScale to keep the world size.
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        return go;
    }

    public GameObject creatObj(string url,Transform parent)
    {
        GameObject go = Instantiate(Resources.Load(url) as GameObject, new Vector3(0,0,0), Quaternion.identity);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        return go;
    }

    public void setCameral(bool isUI2)
    {
        string parentName = "UI Root/Camera";
        // true directs input to the ui2 layer, false to the UI layer.
        if (isUI2)
        {
            GameObject.Find(parentName).GetComponent<UICamera>().eventReceiverMask = LayerMask.GetMask("ui2");
        }
        else
        {
            GameObject.Find(parentName).GetComponent<UICamera>().eventReceiverMask = LayerMask.GetMask("UI");
        }
    }

    public void destory(GameObject g)
    {
        Destroy(g);
    }
}
