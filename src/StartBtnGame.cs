/*
 * Component holding a go flag, with empty enable and per-frame update hooks.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartBtnGame : MonoBehaviour
{
    bool go;

	private void OnEnable()
	{
	}

	private void Update()
	{
	}

}
