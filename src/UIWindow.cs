/*
 * Base window that shows or hides its own GameObject together with the optional backWinow object,
 * switched by UIMount through OnShow and OnHide.
 */
using UnityEngine;

public class UIWindow : MonoBehaviour {

    public WindowId id;
    public GameObject backWinow;
	
    public virtual void OnShow(object param = null)
    {
        gameObject.SetActive(true);
        if (backWinow)
        {
            backWinow.SetActive(true);
        }
    }

    public virtual void OnHide()
    {
        gameObject.SetActive(false);
        if (backWinow)
        {
            backWinow.SetActive(false);
        }
    }
}
