/*
 * Drives the main menu scene: saved settings are loaded in Awake, each button's resting scale is
 * recorded in Start, and mouse presses and releases are then turned into button actions. A press
 * enlarges the touched collider by 10% and remembers it. A release restores every stored scale and
 * fires a handler only when it lands on the same button that was pressed. While the reset dialog
 * is visible, only its yes and no buttons can be selected, and Escape closes the dialog instead of
 * quitting.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	
	public GameObject playText;
	public GameObject chooseText;
	public GameObject levelText;
	public GameObject passedLevelText;
	public GameObject resetDialogText;
	
	public GameObject playBt, soundBt, resetBt, chooseBt, rateBt, moreBt, yesBt, noBt;
	
	public GameObject resetDialog;

	private Vector3 playScl, soundScl, resetScl, chooseScl, rateScl, moreScl, yesScl, noScl;
	
	private GameObject selectedObj;
	
	private AudioSource buttonClick;
	
	// Use this for initialization
	void Awake(){
		// Runs in Awake so the saved levels and sound flag are loaded before Start runs, including
		// the updateLevel call in this class.
		Settings.readDataSaved ();
	}

	void Start () {
		
		Application.targetFrameRate = 60;
		
		// The resting scales are captured once so the release code can undo the 1.1x press
		// enlargement exactly.
		playScl = playBt.transform.localScale;
		soundScl = soundBt.transform.localScale;
		resetScl = resetBt.transform.localScale;
		chooseScl = chooseBt.transform.localScale;
		rateScl = rateBt.transform.localScale;
		moreScl = moreBt.transform.localScale;
		
		yesScl = yesBt.transform.localScale;
		noScl = noBt.transform.localScale;
		
		// The click sound comes from an AudioSource on this object, and every handler passes it to
		// Settings.playSound.
		buttonClick = GetComponent<AudioSource> ();
		
		playText.GetComponent<TextMesh> ().text = "PLAY\nGAME";
		chooseText.GetComponent<TextMesh> ().text = "CHOOSE\nLEVEL";
		resetDialogText.GetComponent<TextMesh> ().text = "Do you want to reset\nlevel?";
		
		// Loads the current level's tuning into Params. The level is clamped to the passed range
		// before the labels show it.
		Params.updateLevel ();
		updateLevelText ();
		
		updateSoundButton ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Escape is handled first and returns, so no click is processed in the same frame.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (resetDialog.activeSelf){
				resetDialog.SetActive (false);
			}else {
				Application.Quit();
			}
			
			return;
		}
		
		if (Input.GetMouseButtonDown (0)) {
			// A press elsewhere drops the last selection, so only this press can fire on release.
			selectedObj = null;
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D[] hit = Physics2D.RaycastAll(wp, Vector2.zero);

			// While the dialog is shown, hits on the menu buttons behind it are skipped, and the
			// loop searches all hits for yes or no.
			if (resetDialog.activeSelf){
				foreach (RaycastHit2D ray in hit) {
					if (ray.collider != null) {
						GameObject obj = ray.collider.gameObject;
						
						if (obj == yesBt || obj == noBt){
							selectedObj = obj;
							obj.transform.localScale *= 1.1f;
							return;
						}
						
					}
				}
			}else {

				// Without the dialog, the first hit collider is selected and enlarged, whatever
				// object it is, and later hits are ignored.
				foreach (RaycastHit2D ray in hit) {
					if (ray.collider != null) {
						GameObject obj = ray.collider.gameObject;
						selectedObj = obj;
						obj.transform.localScale *= 1.1f;
						return;
					}
				}
			}
			
		} else if (Input.GetMouseButtonUp (0)) {
			
			// Every button is reset on each release, so whichever one the press enlarged returns
			// to its resting size.
			playBt.transform.localScale = playScl;
			soundBt.transform.localScale = soundScl;
			resetBt.transform.localScale = resetScl;
			chooseBt.transform.localScale = chooseScl;
			rateBt.transform.localScale = rateScl;
			moreBt.transform.localScale = moreScl;
			
			yesBt.transform.localScale = yesScl;
			noBt.transform.localScale = noScl;
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D[] hit = Physics2D.RaycastAll(wp, Vector2.zero);

			// The dialog buttons get their own pass, which returns at once, so a dialog action
			// cannot also trigger a menu handler in the same release.
			foreach (RaycastHit2D ray in hit) {
				if (ray.collider != null) {
					if (ray.collider.gameObject == yesBt && selectedObj == yesBt){
						onYesClick();
						return;
					}else if (ray.collider.gameObject == noBt && selectedObj == noBt){
						onNoClick();
						return;
					}
					
				}
			}
			
			// A handler fires only when the release is over the pressed button. For example, if
			// you press play, drag onto sound and release, selectedObj is play but the hit is
			// sound, so nothing fires.
			foreach (RaycastHit2D ray in hit) {
				if (ray.collider != null) {
					GameObject obj = ray.collider.gameObject;
					
					if (obj == playBt && selectedObj == playBt) {
						onPlayClick ();
					} else if (obj == soundBt && selectedObj == soundBt){
						onSoundClick();
					} else if (obj == resetBt && selectedObj == resetBt){
						onResetClick();
					} else if (obj == chooseBt && selectedObj == chooseBt){
						onChooseClick();
					} else if (obj == rateBt && selectedObj == rateBt){
						onRateClick();
					} else if (obj == moreBt && selectedObj == moreBt){
						onMoreClick();
					}
					
				}
				
			}
		}
	}

	private void onPlayClick() {
		Settings.playSound(buttonClick);
		
		// Refreshes Params before loading the game scene so play starts with the current level's
		// values.
		Params.updateLevel ();
		Application.LoadLevel (Settings.GAME);
		
	}
	
	private void onSoundClick(){
		Settings.playSound(buttonClick);
		
		// The click was played before this flip. Turning sound off therefore still clicks, and
		// turning it on is silent.
		Settings.sound = !Settings.sound;
		Settings.saveSoundSettings ();
		
		updateSoundButton ();
	}

	private void onResetClick(){
		Settings.playSound(buttonClick);

		if (!resetDialog.activeSelf) {
			resetDialog.SetActive (true);
		}
	}

	private void onChooseClick(){
		Settings.playSound(buttonClick);
		
		Application.LoadLevel (Settings.CHOOSE);
	}

	private void onRateClick(){
		Settings.playSound(buttonClick);
		
		RateUtils.Rate ();
	}
	
	private void onMoreClick(){
		Settings.playSound(buttonClick);
		
		RateUtils.OtherGames ();
	}

	private void onYesClick(){
		Settings.playSound(buttonClick);

		// Both levels go back to 1 and are saved. Params is then rebuilt so it indexes the first
		// level before the labels refresh.
		Settings.currentLevel = 1;
		Settings.passLevel = 1;
		Settings.savePassLevel ();
		Settings.saveCurrentLevel ();
		Params.updateLevel ();
		
		updateLevelText ();
		resetDialog.SetActive (false);
	}

	private void onNoClick(){
		Settings.playSound(buttonClick);

		resetDialog.SetActive (false);
	}
	
	private void updateLevelText(){
		levelText.GetComponent<TextMesh> ().text = "LEVEL " + Settings.currentLevel;
		passedLevelText.GetComponent<TextMesh> ().text = "PASSED LEVEL " + Settings.passLevel;
	}

	private void updateSoundButton(){
		string txt = Settings.sound ? "Sound is On" : "Sound is Off";
		soundBt.GetComponent<TextMesh> ().text = txt;
	}
	
}
