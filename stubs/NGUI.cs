// Stand-in for NGUI: the button being pressed, and a sprite's colour.
using UnityEngine;

public class UIButton : MonoBehaviour {
    public static UIButton current;
}

public class UISprite : MonoBehaviour {
    public Color color = new Color(1f, 1f, 1f, 1f);
}
