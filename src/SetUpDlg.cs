/*
 * Settings dialog with four toggles (music, sound, vibration, sky colour), each stored as an int
 * in GameData and shown by a pair of GameObjects. OnEnable calls Init, which redraws every pair
 * from its stored value without changing it; a toggle button calls ShowAndHide with change true to
 * flip the value and redraw. ResetBtn writes Music and Sound back to 0 and redraws.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetUpDlg : UIDlg {

	[Header("音乐")]
	public List<GameObject> MusicImg;

	[Header("音效")]
	public List<GameObject> SoundImg;

	[Header("震动")]
	public List<GameObject> ShockImg;

	[Header("天空变颜色按钮")]
	public List<GameObject> ChangeSkyImg;
	
	
	void OnEnable() {
		Init();
		
	}

	void Start() {
		
	}
	
	void Update() {
		
	}

	/// <summary>
	/// Passing false only syncs the images to stored values, though ShowAndHide still plays the
	/// button sound, four times per Init.
	/// </summary>
	private void Init() {
		ShowAndHide("Music" , false) ;
		ShowAndHide("Sound" , false) ;
		ShowAndHide("Shock" , false) ;
		ShowAndHide("NewSkyColor" , false) ;
	}

	/// <summary>
	/// Toggle buttons play the button sound twice, here and again in ShowAndHide. NoAd, Share and
	/// MoreGame only log.
	/// </summary>
	public void onBtnLisenter(Button btn) {
		
		AudioManager.Instance.PlayAudioEffect("Btn");
		
		switch (btn.name) {
			case "MusicBtn":
				ShowAndHide("Music", true);
				break;
			case "SoundBtn":
				ShowAndHide("Sound", true);
				break;
			case "ShockBtn": 
				ShowAndHide("Shock", true);
				Debug.Log("ShockBtn...");
				break;
			case "NoAdBtn": 
				Debug.Log("NoAdBtn...");
				break;
			case "ShareBtn":
				Debug.Log("ShareBtn...");
				break;
			case "MoreGameBtn": 
				Debug.Log("MoreGameBtn...");
				break;
			case "ChangeSkyBtn": 
				Debug.Log("ChangeSkyBtn...");
				ShowAndHide("NewSkyColor", true);
				break;
			case "HelpBtn":
				UI.Instance.Bottom.SetActive(false);
				// Opens the help dialog by activating it directly rather than through UI.ShowDlg.
				UI.Instance.DlgList[(int)DlgId.HelpDlg].SetActive(true);
				break;
			
			// Shock and NewSkyColor keep their values.
			case "ResetBtn": 
				GameData.Instance.SetInt("Music", 0);
				GameData.Instance.SetInt("Sound", 0);
	
				AudioManager.Instance.Voluation("Music", 0);
				AudioManager.Instance.Voluation("Sound", 0);
				Init();
				AudioManager.Instance.PlayBGAudio("Main");
				break;

			
		}
	}

	/// <summary>
	/// An unknown name leaves _Img null so only the sound plays; each list needs at least two
	/// entries. A stored 1 shows element 1, and any other value shows element 0 and toggles to 1,
	/// so a stored 5 becomes 1.
	/// </summary>
	private void ShowAndHide(string name,bool change) {

		AudioManager.Instance.PlayAudioEffect("Btn");
		
		List<GameObject> _Img = null;
		switch (name) {
			case "Music":
				_Img = MusicImg;
				break;
			case "Sound":
				_Img = SoundImg;
				break;
			case "Shock":
				_Img = ShockImg;
				break;
			case "NewSkyColor":
				_Img = ChangeSkyImg;
				break;
		}
		
		if (_Img!=null) {
			if (GetInt(name)==1) {
				if (change) {
				
					_Img[0].SetActive(true);
					_Img[1].SetActive(false);
					SetInt(name,0);

					// Only Music and Sound are pushed to the audio mixer; Shock is read by
					// ShowAdTool.Vibrate and NewSkyColor by UserData.ChangeColor.
					if (name == "Music" ||name=="Sound") {
						AudioManager.Instance.Voluation(name, 0);
					}

				} else {
					_Img[0].SetActive(false);
					_Img[1].SetActive(true);
				}
			} else {
				if (change) {
					_Img[0].SetActive(false);
					_Img[1].SetActive(true);
					SetInt(name,1);

					if (name == "Music" || name == "Sound") {
						AudioManager.Instance.Voluation(name, 1);
					}
				} else {
					_Img[0].SetActive(true);
					_Img[1].SetActive(false);
				}
			}
		}
	}
	
	private int GetInt(string name) {
		return GameData.Instance.GetInt(name);
	}
	
	private void SetInt(string name,int num) {
		GameData.Instance.SetInt(name,num);

		// Only sky colour writes notify UserData, calling Refresh before ChangeColor.
		if (name == "NewSkyColor") {
			UserData.Instance.Refresh();
			UserData.Instance.ChangeColor();
		}
	}
}
