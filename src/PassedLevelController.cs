/*
 * Runs the scene shown after a level is passed. It labels the current and passed levels and turns
 * clicks into going home, choosing a level, replaying, or opening an external store page. It uses
 * the menu's press and release scheme: a press enlarges the first hit collider and records it. A
 * release restores all four button scales and fires a handler only if it lands on that same
 * button. Escape returns to the menu.
 */
using UnityEngine;

public class PassedLevelController : MonoBehaviour {
	
	public GameObject playGameText, passedLevelText, currentLevelText;
	public GameObject chooseLevelBt, homeBt, playBt, superJumpBt;
	
	private Vector3 chooseLevelScl, homeScl, playScl, superJumpScl;
	
	private GameObject selectedObj;
	
	private AudioSource buttonClick;
	
	// Use this for initialization
	void Start () {
		
		Application.targetFrameRate = 60;
		
		playGameText.GetComponent<TextMesh> ().text = "PLAY\nGAME";
		// The label text is set on the button object itself, while play's label is a separate
		// object.
		chooseLevelBt.GetComponent<TextMesh> ().text = "Choose\nLevel";
		passedLevelText.GetComponent<TextMesh> ().text = "PASSED LEVEL " + Settings.passLevel;
		currentLevelText.GetComponent<TextMesh> ().text = "LEVEL " + Settings.currentLevel;
		
		chooseLevelScl = chooseLevelBt.transform.localScale;
		homeScl = homeBt.transform.localScale;
		playScl = playBt.transform.localScale;
		superJumpScl = superJumpBt.transform.localScale;
		
		buttonClick = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Escape returns at once, so a click in the same frame is ignored.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel(Settings.MENU);
			return;
		}
		
		if (Input.GetMouseButtonDown (0)) {
			// A press elsewhere drops the last selection, so only this press can fire on release.
			selectedObj = null;
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D[] hit = Physics2D.RaycastAll(wp, Vector2.zero);
			
			// The first hit collider is selected, whatever object it is, and later hits are
			// ignored.
			foreach (RaycastHit2D ray in hit) {
				if (ray.collider != null) {
					GameObject obj = ray.collider.gameObject;
					selectedObj = obj;
					obj.transform.localScale *= 1.1f;
					return;
				}
			}
			
		} else if (Input.GetMouseButtonUp (0)) {
			
			playBt.transform.localScale = playScl;
			chooseLevelBt.transform.localScale = chooseLevelScl;
			homeBt.transform.localScale = homeScl;
			superJumpBt.transform.localScale = superJumpScl;
			
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			RaycastHit2D[] hit = Physics2D.RaycastAll(wp, Vector2.zero);
			
			foreach (RaycastHit2D ray in hit) {
				if (ray.collider != null) {
					GameObject obj = ray.collider.gameObject;
					
					// A handler runs only if the release hit matches the object recorded at press.
					// A press off every button leaves selectedObj null, so no handler runs.
					if (obj == homeBt && selectedObj == homeBt) {
						onHomeClick ();
					} else if (obj == chooseLevelBt && selectedObj == chooseLevelBt){
						onChooseLevelClick();
					} else if (obj == playBt && selectedObj == playBt) {
						onPlayClick ();
					} else if (obj == superJumpBt && selectedObj == superJumpBt) {
						onSuperJumpClick ();
					} 
					
				}
				
			}
		}
	}

	private void onHomeClick() {
		Settings.playSound(buttonClick);
		
		Application.LoadLevel (Settings.MENU);
	}
	
	private void onChooseLevelClick() {
		Settings.playSound(buttonClick);
		
		Application.LoadLevel (Settings.CHOOSE);
		
	}

	private void onPlayClick() {
		Settings.playSound(buttonClick);
		
		// Rebuilds Params from Settings.currentLevel so the game scene loads that level's tuning.
		Params.updateLevel ();
		
		Application.LoadLevel (Settings.GAME);
	}
	
	private void onSuperJumpClick() {
		Settings.playSound(buttonClick);
		
		RateUtils.SuperJump ();
	}
}
