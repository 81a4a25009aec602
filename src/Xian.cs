/*
 * Hides xian2 each time this component is enabled, and shows it again when Play2 is called.
 */
using UnityEngine;

public class Xian : MonoBehaviour
{
    public GameObject xian2;

    private void OnEnable()
    {
        xian2.SetActive(false);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void Play2()
    {
        xian2.SetActive(true);
    }
}
