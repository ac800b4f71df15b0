/*
 * Drives a roasting sequence through a stage counter advanced by StoveManager_Next, which is
 * called from Start, at the end of each colour fade, and by notification. Stages 1, 3 and 6 fade
 * in the next duck sprite, stages 2 and 5 spawn an oil brush, stage 4 enables fork clicks, and
 * stage 7 stops the fire and the timer, scores the elapsed seconds and later shows the next-step
 * UI. Update adds up the elapsed time until stage 7 pauses it.
 */
using UnityEngine;
using System.Collections;

public class StoveManager : MonoBehaviour {

	public int ColorStage = 1;
	public int Stage = 1;
	public Sprite[] SpritesDuck;
	public GameObject RoastDuckNew;
	public GameObject RoastDuckOld;
	public GameObject AddScore2;
	public float TimeInterval;
	public GameObject FireParticle;
	public GameObject UI_Heart;
	public GameObject UI_Next;

	public AudioClip ClipFire, ClipEffect1;

	public float BestSeconds = 40f;
	bool pause;
	/// <summary>
	/// Elapsed seconds added up by Update; frozen once stage 7 sets pause.
	/// </summary>
	float SecondsCount;

	private void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "StoveManager_Next");
	}

	private void Start () {
		ResetData();
		SoundManager.instance.PlayLongEffect(ClipFire);
		StoveManager_Next();
	}

	private void ResetData() {
		GameData2.Piece1Score = 0;
		GameData2.Piece2Score = 0;
		GameData2.Piece3Score = 0;
		GameData2.PieceNumber = 1;
	}

	private void StoveManager_Next() {

		if (Stage == 1) {
			StoveManager_ChangeColor();
		} else if (Stage == 2) {
			SoundManager.instance.PlaySingle(ClipEffect1);
			CreateBrush();
		} else if (Stage == 3) {
			StoveManager_ChangeColor();	
		} else if (Stage == 4) {
			NotificationCenter.DefaultCenter().PostNotification(this, "Fork_EnableClick");
		} else if (Stage == 5) {	
			SoundManager.instance.PlaySingle(ClipEffect1);
			CreateBrush();
		} else if (Stage == 6) {
			StoveManager_ChangeColor();
		} else if (Stage == 7) {
			FireParticle.SetActive(false);
			pause = true;
			SoundManager.instance.efxSourceLong.Stop();
			SoundManager.instance.PlaySingle(ClipEffect1);
			GameData2.Piece1Score = CalculateScore();
			GameObject add = Instantiate(AddScore2) as GameObject;
			add.GetComponent<AddScore2>().SetScore(GameData2.Piece1Score);
			NotificationCenter.DefaultCenter().PostNotification(this, "UI_Heart_UpdateHeart");

			StartCoroutine( ShowNext() );
		}
		// The stage increments after its branch runs, so a call at stage 8 or beyond changes only
		// the counter.
		Stage++;
	}

	IEnumerator ShowNext() {
		yield return new WaitForSeconds(4.5f);
		GameData2.PieceNumber++;
		UI_Heart.GetComponentInChildren<Canvas>().enabled = false;
		UI_Next.GetComponentInChildren<Canvas>().enabled = true;
	}

	/// <summary>
	/// Example with BestSeconds 40: up to 40 s gives 5, up to 44 s gives 4, up to 46 s gives 3, up
	/// to 48 s gives 2, and anything beyond that gives 1.
	/// </summary>
	int CalculateScore() {
		if (SecondsCount <= BestSeconds) {
			return 5;
		} else if (SecondsCount > BestSeconds  &&  SecondsCount <= BestSeconds + BestSeconds * 0.05f) {
			return 4;
		} else if (SecondsCount > BestSeconds + BestSeconds * 0.05f  &&  SecondsCount <= BestSeconds + BestSeconds * 0.1f) {
			return 4;
		} else if (SecondsCount > BestSeconds + BestSeconds * 0.1f  &&  SecondsCount <= BestSeconds + BestSeconds * 0.15f) {
			return 3;
		} else if (SecondsCount > BestSeconds + BestSeconds * 0.15f  &&  SecondsCount <= BestSeconds + BestSeconds * 0.2f) {
			return 2;
		} else if (SecondsCount > BestSeconds + BestSeconds * 0.2f) {
			return 1;
		}

		return 1;
	}

	private void Update() {
		if (pause)
			return;
		SecondsCount += Time.deltaTime;
	}

	void StoveManager_ChangeColor() {
		StartCoroutine( StartChangeColor() );
	}

	void CreateBrush() {
		GameObject tmp = Instantiate( Resources.Load<GameObject>("OilBrush") ) as GameObject;
		tmp.name = tmp.name.Replace("(Clone)", string.Empty);
	}

	/// <summary>
	/// Raises RoastDuckNew's alpha from 0 toward 1 over TimeInterval seconds. Then, while
	/// ColorStage is at most 2, it resets the alpha and moves both sprites one entry along
	/// SpritesDuck. With the default ColorStage of 1, the three fades use indexes up to 3, and the
	/// third fade swaps nothing.
	/// </summary>
	IEnumerator StartChangeColor() {	
		float dur = 0;
		while (dur <= TimeInterval) {
			dur += Time.deltaTime;
			RoastDuckNew.GetComponent<SpriteRenderer>().color = new Color(1,1,1,dur/TimeInterval);
			yield return null;
		}

		dur = 0;
		if (ColorStage <= 2) {
			ColorStage += 1;
			RoastDuckNew.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
			RoastDuckNew.GetComponent<SpriteRenderer>().sprite = SpritesDuck[ColorStage];
			RoastDuckOld.GetComponent<SpriteRenderer>().sprite = SpritesDuck[ColorStage-1];
		}

		// Calling Next here chains each finished fade straight into the following stage.
		StoveManager_Next();
	}
}
