// Stand-in for NGUI: the widgets (sprite, label, texture), panel, camera and event listener that
// the game calls. Nothing is drawn; the player program's "show" prints their state.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;

    /// <summary>
    /// The alpha of the widget's colour.
    /// </summary>
    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UITexture : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1;
}

public class UICamera : MonoBehaviour
{
    public LayerMask eventReceiverMask = -1;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void BoolDelegate(GameObject go, bool state);

    public BoolDelegate onPress;

    /// <summary>
    /// The listener of the object, added when it has none.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
