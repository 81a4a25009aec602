/*
 * Component with empty Start and Update, so attaching it changes no behaviour.
 */
using UnityEngine;

public class Bottom : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
