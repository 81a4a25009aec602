/*
 * Runs in edit mode too, copying two inspector sliders each frame into the global shader floats
 * _LeftOrRight and _UpOrDown.
 */
using UnityEngine;

[ExecuteInEditMode]
public class test : MonoBehaviour {
    [Range(-200, 200)]
    public float LeftOrRight;
    [Range(-200, 200)]
    public float UpOrDown;
    private int m_LeftOrRightID;
    private int m_UpOrDown;
    void OnEnable()
    {
        // The property ids are cached once on enable, so Update sets the globals without string
        // lookups.
        m_LeftOrRightID = Shader.PropertyToID("_LeftOrRight");
        m_UpOrDown = Shader.PropertyToID("_UpOrDown");

    }
    void Update()
    {
        Shader.SetGlobalFloat(m_LeftOrRightID, LeftOrRight);
        Shader.SetGlobalFloat(m_UpOrDown, UpOrDown);
    }
}
