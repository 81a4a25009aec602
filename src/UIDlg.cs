/*
 * Base for dialogs. OnShow activates the dialog and fires the Animator's "Show" trigger. OnHide
 * fires "Hide" and leaves deactivation and onClose to HideAnimComplete; when there is no Animator,
 * it does all of that at once.
 */
using UnityEngine;

public class UIDlg : MonoBehaviour
{
    public DlgId id;
    [SerializeField]
    protected Animator anim;

    protected bool showComplete;
    /// <summary>
    /// Runs after every completed hide while it is set.
    /// </summary>
    protected System.Action onClose;



    public virtual void OnShow(object param = null)
    {
        gameObject.SetActive(true);
        if (anim != null)
        {
            anim.SetTrigger("Show");
        }
    }

    public virtual void OnHide()
    {
        if (anim != null)
        {
            anim.SetTrigger("Hide");

        }
        else
        {
            showComplete = false;
            gameObject.SetActive(false);
            if (onClose != null)
            {
                Debug.LogError("关闭...");
                onClose();
            }
        }
    }

    public virtual void ShowAnimComplete()
    {

        showComplete = true;
    }

    public virtual void HideAnimComplete()
    {
        gameObject.SetActive(false);
        showComplete = false;
        if (onClose != null)
        {

            onClose();
        }
    }
}
