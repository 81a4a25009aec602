/*
 * Draws _name as an IMGUI label centred on the object's top edge: the point one collider height
 * above the pivot is projected through _camera on every OnGUI pass.
 */
using UnityEngine;

public class wenzi : MonoBehaviour
{
    public Camera _camera;

    public string _name = null;
    private GameObject hero;
    private float npcHeight;
    private int HP = 100;
    // Use this for initialization
    void Start()
    {
        hero = this.gameObject;
        // The collider's world bounds already include the scale.
        npcHeight = GetComponent<Collider>().bounds.size.y;
    }

    void OnGUI()
    {
        var worldPoint3 = new Vector3(transform.position.x, transform.position.y + npcHeight, transform.position.z);
        var screenPoint2 = _camera.WorldToScreenPoint(worldPoint3);
        // WorldToScreenPoint measures y from the bottom of the screen, while GUI rects measure it
        // from the top.
        screenPoint2 = new Vector2(screenPoint2.x, Screen.height - screenPoint2.y);

        Vector2 size = GUI.skin.label.CalcSize(new GUIContent(_name));

        // GUI.color stays set for later GUI calls; other tags keep whatever colour is current.
        if (tag == "green")
        {
            GUI.color = Color.green;
        }
        else if (tag == "red")
        {
            GUI.color = Color.red;
        }
        GUI.skin.label.fontSize = 18;
        GUI.Label(new Rect(screenPoint2.x - size.x / 2, screenPoint2.y - size.y, size.x, size.y), _name);
    }
}
