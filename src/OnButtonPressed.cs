using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Handles presses by the GameObject's own name: a press on StartBtn logs and calls
/// UI.Instance.StartClik at once, on pointer down rather than release. StartBtn2 only logs, other
/// names do nothing, and release and exit are ignored.
/// </summary>
public class OnButtonPressed: MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    void Update()
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (name)
        {
            case "StartBtn":
                Debug.Log("按下...");
                UI.Instance.StartClik();
                break;
            case "StartBtn2":
                Debug.Log("按下2...");
                break;
            default:
                break;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
       
    }

    public void OnPointerExit(PointerEventData eventData)
    {
       
    }

    void btnBack()
    {

    }
}
