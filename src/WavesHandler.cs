using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class WavesHandler : MonoBehaviour {
	public static WavesHandler instance;
	/// <summary>
	/// Seconds for the countdown bar to drain from full to empty.
	/// </summary>
	private const float _ButtonFillDuration = 40;
	private const int _EarlyWaveCallPrize = 60;

	public List<List<WavesData.EnemyData>> LevelWaves;
	[HideInInspector]
	public int EnemysCurrentlyInGame;
	[HideInInspector]
	public bool LastEnemyInWaveCreated;		// Used to show wave button when last unit coming is created

	public List<RectTransform> ParentToMove = new List<RectTransform>();
	public List<RectTransform> Pointer = new List<RectTransform>();
	public List<Button> WaveButton = new List<Button>();
	public List<Image> FillBar = new List<Image>();
	private Text _WavesText;
	private bool _ButtonInGame = true;		// Button in game. (not hidden)
	private bool _ButtonFinishMoving = true;
	private List<Vector3> _EnemysSpawnPoint = new List<Vector3>();
	private int _MaxWaves;
	private int _CurrentWave;
	public LayerMask HitMask;
	private float _LastButtonShowedTime;
	private bool _FirstWavedCalled;
	private RectTransform _WaveButtonMoveRect;
	private RectTransform canvasRect;

	// Random Enemys
	private int _RandomWaveLevel;
	/// <summary>
	/// MaxValue keeps the endless loop waiting until CallWave first sets it.
	/// </summary>
	private float _CalledWaveLevelUpTime	= float.MaxValue;
	/// <summary>
	/// MinValue lets the first endless wave pass the 15 second gap check.
	/// </summary>
	private float _CalledWaveTime			= float.MinValue;
	public int WavesShow;

	// Called when a new wave has been initialized
	public event System.Action<int> OnNewWaveEvent;

	void Awake() {
		instance = this;
	}

	IEnumerator RandomEnemysForMenu() {
		while (true) {
			yield return new WaitForSeconds(Random.Range(2f, 4f));
			int path = Random.Range(0, 2);
			// Integer Random.Range excludes the upper bound, so types 3 to 15.
			UnitValues.UnitType type = (UnitValues.UnitType)Random.Range(3, 16);
			// Big boys are to big for the maze
			while (type == UnitValues.UnitType.MechGreyBlueBoss || type == UnitValues.UnitType.MechEnemyBig) {
				type = (UnitValues.UnitType)Random.Range(3, 16);
			}

			// Any multiplayer game ends the menu spawner for good.
			if (MultiplayerHandler.IsMultiplayer()) {
				yield break;
			}

			StartCoroutine(ReferanceHandler.instance.CreateEnemy(type, 0, path, false, false));
		}
	}

	IEnumerator EnemysForEndless() {
		while (true) {
			// Wait untill we can call
			while(Time.time < _CalledWaveLevelUpTime) {
				yield return null;
			}

			// If no wave was called for a while
			// Raise the wave level
			if(Time.time - _CalledWaveLevelUpTime > (MultiplayerHandler.IsMultiplayer() ? 80 : 60)) {
				_CalledWaveLevelUpTime = Time.time;
				_RandomWaveLevel++;
			}

			// At most one endless wave every 15 seconds.
			if (Time.time - _CalledWaveTime > 15) {
				// Create wave
				List<WavesData.EnemyData> wave = EnemysPacks.GetWave(_RandomWaveLevel);
				WavesShow++;
				_WavesText.text = WavesShow.ToString();
				for (int i = 0; i < wave.Count; i++) {
					// In bots with multiplayer, create enemys for the bot as well
					ReferanceHandler.instance.StartCoroutine(ReferanceHandler.instance.CreateEnemy(wave[i].UnitType, wave[i].ShowTime, wave[i].PathIndex, false, false));
					// Bots get a second copy of each enemy, flagged by the extra true argument.
					if (MultiplayerHandler.IsMultiplayer() && MultiplayerHandler.instance.IsBot()) {
						ReferanceHandler.instance.StartCoroutine(ReferanceHandler.instance.CreateEnemy(wave[i].UnitType, wave[i].ShowTime, wave[i].PathIndex, false, false, true));
					}
				}
				_CalledWaveTime = Time.time;
			}
			yield return null;
		}
	}

	public void Create() {
		if (GameHandler.instance.MainMenu) {
			StartCoroutine(RandomEnemysForMenu());
		}
		else {
			SetReferanceAndCreateButtons();
			canvasRect = ParentToMove[0].GetComponentInParent<Canvas>().GetComponent<RectTransform>();
			_WavesText = GameObject.Find("Text - Waves").GetComponent<Text>();
			// Level 0 is endless, so it counts waves from 1 instead of showing max/current.
			if (GameHandler.instance.GetCurrentLevel() == 0 && !GameHandler.instance.IsEditorGame) { _WavesText.text = "1"; }
			_WaveButtonMoveRect = ParentToMove[0].parent.GetComponent<RectTransform>();
			if (!GameHandler.instance.IsEditorGame) {
				if (MultiplayerHandler.IsMultiplayer()) {
					LevelWaves = WavesData.WavesDic()[0];
				}
				else {
					LevelWaves = WavesData.WavesDic()[GameHandler.instance.GetCurrentLevel()];
				}
				if (GameHandler.instance.GetCurrentLevel() == 0 || MultiplayerHandler.IsMultiplayer()) {
					StartCoroutine(EnemysForEndless());		// Endless run
				}
			}

			_MaxWaves = LevelWaves.Count;
			// With zero waves, _MaxWaves is 0 and the win check starts here.
			OnNewWave();
			GeneralHelper.instance.OnSCreenResChange += SetWaveButtonAreaFixed;
			SetWaveButtonAreaFixed();

			StartCoroutine(CheckIfToShowButton());
		}
	}

	private void SetReferanceAndCreateButtons() {
		// Get all relevant spawn points
		int count = 0;
		// Spawn points must be named Points0, Points1 and so on; the first gap ends the search.
		while (true) {
			GameObject spawnPoint = GameObject.Find("Points" + count.ToString());
			if (spawnPoint == null) { break; }
			// Multiplayer uses only the first half of the paths.
			if (MultiplayerHandler.instance && MultiplayerHandler.IsMultiplayer() && (MultiplayerUnitsController.instance.GetPathCount()/2) == count) { break; }
			else {
				_EnemysSpawnPoint.Add(spawnPoint.transform.Find("Path Start").transform.position);
				count++;
			}
		}
		// Create new buttons for new spawn points
		if (_EnemysSpawnPoint.Count > 1) {	// If its less than 1, there is only 1 object from the start. If this check was not here then 0 buttons would be created
			// Index 0 is the template button, so only indices down to 1 get copies.
			for (int i = _EnemysSpawnPoint.Count-1; i > 0; i--) {		// Skip loop on 0, since the object is already there
				// Instantiate new button
				GameObject newWaveButton = Instantiate(ParentToMove[0].gameObject);
				newWaveButton.transform.SetParent(ParentToMove[0].parent, false);
				// Set buttons inside the new button
				ParentToMove.Add(newWaveButton.GetComponent<RectTransform>());
				// Children of each copy are found by the template children's names.
				Pointer.Add(Calculations.FindDeepChild(newWaveButton.transform, Pointer[0].name).GetComponent<RectTransform>());
				WaveButton.Add(Calculations.FindDeepChild(newWaveButton.transform, WaveButton[0].name).GetComponent<Button>());
				FillBar.Add(Calculations.FindDeepChild(newWaveButton.transform, FillBar[0].name).GetComponent<Image>());
			}
		}
	}

	public void CallWave() {
		_CalledWaveLevelUpTime = Time.time;
		_RandomWaveLevel++;
		SetOnCallWaveValues();

		if (!MultiplayerHandler.IsMultiplayer()) {	// Multiplayer create enemys with rpc in PlayerMultiplayer
			for (int i = 0; i < LevelWaves[_CurrentWave].Count; i++) {
				// The last argument is true only for the wave's final enemy.
				ReferanceHandler.instance.StartCoroutine(ReferanceHandler.instance.CreateEnemy(LevelWaves[_CurrentWave][i].UnitType, LevelWaves[_CurrentWave][i].ShowTime, LevelWaves[_CurrentWave][i].PathIndex, i == (LevelWaves[_CurrentWave].Count-1)));
			}
		}

		// Incremented after spawning, so OnNewWave sees the next wave's index.
		_CurrentWave++;
		OnNewWave();
	}

	private void SetOnCallWaveValues() {
		foreach (Button btn in WaveButton) {
			btn.interactable = false;
		}

		_ButtonInGame = false;
		for (int i = 0; i < ParentToMove.Count; i++) {
			StartCoroutine(ShowHideButton(false, i));
		}
	}

	private void OnNewWave()
	{
		// Game win
		if(_CurrentWave == _MaxWaves) {
			StartCoroutine(CheckGameWin());
		}
		// Update UI
		if (GameHandler.instance.GetCurrentLevel() != 0 || GameHandler.instance.IsEditorGame) {
			_WavesText.text = _MaxWaves + "/" + _CurrentWave;
		}

		if(OnNewWaveEvent != null) {
			OnNewWaveEvent(_CurrentWave);
		}
	}

	private IEnumerator CheckGameWin()
	{
		if(MultiplayerHandler.IsMultiplayer()) 
			yield break;

		// Polls once a second and stops if lives reach 0 first.
		while (GameHandler.instance.Lives > 0) {
			yield return new WaitForSeconds(1);
			if (EnemysCurrentlyInGame <= 0) {
				if (GameHandler.instance.GetCurrentLevel() != 0 || GameHandler.instance.IsEditorGame ) {
					GameFinish.instance.SetGameWon(false);
				}
				yield break;
			}
		}
	}

	public void OnClick() {
		if(MultiplayerHandler.IsMultiplayer()) {
			return;
		}

		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		if (WaveButton[0].interactable) {
			CallWave();
			if (_FirstWavedCalled) {		// No Buildbox points is got for the first sent wave, since there is no countdown bar at the start
				// Bonus shrinks with waiting: called 10 seconds after the bar appears gives (1 -
				// 10/40) * 60 = 45.
				GameHandler.instance.Buildbox += (int)((1 - (Time.time - _LastButtonShowedTime) / _ButtonFillDuration) * _EarlyWaveCallPrize);
			}
			_FirstWavedCalled = true;

			// Raycast in InputHandler will recive a click when pressing the earlybutton
			// This flag will prevent this since its button functionality is used instead of clicking on the ground
			InputHandler.instance.RayCastClickSkip = true;
		}
	}

	// Check if next wave has enemys at this path index
	private bool NextWavePathIndexMatch(int index)
	{
		// Reads LevelWaves[_CurrentWave], so _CurrentWave must be below the wave count.
		for (int i = 0; i < LevelWaves[_CurrentWave].Count; i++) {
			// If theres more branches than enemys, then out of index is thrown
			if(LevelWaves[_CurrentWave].Count <= i) {
				continue;
			}
			if(LevelWaves[_CurrentWave][i].PathIndex == index) {
				return true;
			}
		}
		return false;
	}

	// For this to work _LastButtonShowedTime needs to be set from the start
	IEnumerator CheckIfToShowButton() {
		// Ends after the last wave, so NextWavePathIndexMatch is never called past the last index.
		while (_CurrentWave < _MaxWaves) {
			// While the button is shown or the game is lost, its position is refreshed every
			// frame.
			while (_ButtonInGame || GameHandler.instance.Lives <= 0) {
				if (_ButtonFinishMoving) {
					PreventDuplicate();
					SpacingButtons();
				}
				yield return new WaitForEndOfFrame();	// Return infinity loop when dividing by 0 on spacing
			}
			// Since this coroutine is running before WaveHandler is chearing values from last level, it needs to end the loop at the correct time
			// The last wave, called while the button showed, may have made its last enemy already: no button follows it.
			if (LastEnemyInWaveCreated && _CurrentWave < _MaxWaves) {
				for (int i = 0; i < ParentToMove.Count; i++) {
					StartCoroutine(ShowHideButton(true, i));
				}
				LastEnemyInWaveCreated = false;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	private void PreventDuplicate()
	{
		// This method is checking if two buttons are on exactly the same position. If that is the case the second (duplicate) will not be shown.
		for (int i = 0; i < ParentToMove.Count; i++) {
			bool showOverDuplicate = false;
			for (int x = 0; x < _EnemysSpawnPoint.Count; x++) {
				if(x <= i) {
					continue;
				}
				// 3 is distance between points
				if (Vector3.Distance(_EnemysSpawnPoint[i], _EnemysSpawnPoint[x]) < 3) {
					// Higher index position will be moved out if duplicate positions and its path match in the next wave
					if(NextWavePathIndexMatch(x)) {
						showOverDuplicate = true;
					}
				}
			}
			// Shown only if the next wave sends enemies down this path.
			bool show = NextWavePathIndexMatch(i) && !showOverDuplicate;
			ParentToMove[i].gameObject.SetActive(show);
			ParentToMove[i].transform.localPosition = GetInPos(i);
		}
	}

	IEnumerator ShowHideButton(bool show, int index) {
		ParentToMove[index].gameObject.SetActive(NextWavePathIndexMatch(index));
		Vector3 start = GetOutPos(index);
		Vector3 end = GetInPos(index);
		Pointer[index].gameObject.SetActive(false);
		_ButtonFinishMoving = false;
		PreventDuplicate();
		if (show) {
			_LastButtonShowedTime = Time.time;
			_ButtonInGame = true;
			// Reset button to interactive
			foreach (Button btn in WaveButton) {
				btn.interactable = true;
			}
			// Only call coroutine once
			if (index == 0) {
				StartCoroutine(ImageFillRateC());
			}
		}
		else {
			// Hiding slides from wherever the button is now to its out position.
			end = start;
			start = ParentToMove[index].transform.localPosition;
		}
		float startTime = Time.time;
		float normalize = 0;
		float duration = 0.3f;
		// Stops early when a newer show or hide flips _ButtonInGame.
		while (normalize < 1 && _ButtonInGame == show) {
			// Clamped to 1 once 0.3 seconds have passed.
			normalize = Time.time - startTime > duration ? 1 : (Time.time - startTime) / duration;
			ParentToMove[index].transform.localPosition = Vector3.Lerp(start, end, normalize);
			SpacingButtons();
			yield return null;
		}
		_ButtonFinishMoving = true;
	}

	IEnumerator ImageFillRateC()
	{
		while(_ButtonInGame && WaveButton[0].interactable) {
			// Drops linearly from 1 to 0 over _ButtonFillDuration seconds; at 0 the wave is called
			// automatically.
			float fillAmount = 1 - ((Time.time - _LastButtonShowedTime)/ _ButtonFillDuration);
			foreach (Image fillBar in FillBar) {
				fillBar.fillAmount = fillAmount;
			}
			if (fillAmount <= 0) {
				CallWave();
			}
			yield return null;
		}
	}

	Vector3 GetOutPos(int index) {
		// Three times the in position, further out along the same direction.
		return GetInPos(index) * 3;
	}

	Vector3 GetInPos(int index) {
		// Resized on every call so a canvas size change is picked up.
		SetWaveButtonAreaFixed();
		// Set the position to fit inside the path red bar
		// Take the ray till the red bar
		Ray ray = new Ray (Camera.main.transform.position, _EnemysSpawnPoint[index] - Camera.main.transform.position);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit, Mathf.Infinity, HitMask, QueryTriggerInteraction.Collide)) {
		}
		Pointer[index].LookAt (hit.point);
		// Shows pointer when its fully onscreen
		if (!Pointer[index].gameObject.activeSelf && _ButtonFinishMoving) {
			Pointer[index].gameObject.SetActive (true);
		}
		// The direction from GameCam to the red bar
		Vector3 dirGC = (hit.point - ParentToMove[index].parent.position).normalized;
		// Half the area minus half the button, placing the button at the area's edge.
		Vector2 pos = (_WaveButtonMoveRect.sizeDelta - ParentToMove[index].sizeDelta) * 0.5f;
		// Calculations so its not on the 45 deg line (To looks better)
		if(Mathf.Abs(dirGC.x) > Mathf.Abs(dirGC.z)) {
			pos.y *= (dirGC.z/dirGC.x);
		}
		else {
			pos.x *= (dirGC.x/dirGC.z);
		}
		// Prevent condtions
		if (dirGC.x < 0 && pos.x > 0)
			pos.x = -pos.x;
		if (dirGC.x > 0 && pos.x < 0)
			pos.x = -pos.x;
		if (dirGC.z < 0 && pos.y > 0)
			pos.y = -pos.y;
		if (dirGC.z > 0 && pos.y < 0)
			pos.y = -pos.y;
		// x and z is moved because position is calculated in local space
		return new Vector3 (pos.x, pos.y, 0);
	}

	private void SpacingButtons() {
		// If only 1 button, exit method
		if(ParentToMove.Count < 2) {
			return;
		}
		// Check distance between calculated button positions
		for (int i = 0; i < ParentToMove.Count-1; i++) {
			// 1.4 is a loosly calculated factor to make the distance what it appears to be on screen and not what will come out because of calculations
			float distX = Vector3.Distance(ParentToMove[i].transform.localPosition, ParentToMove[i + 1].transform.localPosition)*1.4f;
			// Check if distance is too low, if so move away from each other so its the same length as the width of a button
			if (distX < ParentToMove[i].sizeDelta.x) {
				// Calculate difference
				distX = Mathf.Abs(distX - ParentToMove[i].sizeDelta.x);
				// Half difference, since we are moving button in both directions
				distX *= 0.5f;
				// Move buttons, direction is from old directed to new position
				Vector3 dirToPos = (ParentToMove[i].transform.localPosition - ParentToMove[i + 1].transform.localPosition).normalized;
				// Both directions are taken before either button moves.
				Vector3 dirToOldPos = (ParentToMove[i + 1].transform.localPosition - ParentToMove[i].transform.localPosition).normalized;
				ParentToMove[i + 1].transform.localPosition = ParentToMove[i + 1].transform.localPosition - dirToPos * distX;
				ParentToMove[i].transform.localPosition = ParentToMove[i].transform.localPosition - dirToOldPos * distX;
			}
		}
	}

	void SetWaveButtonAreaFixed() {
		// Button area is 82.5% of the canvas width and about 70.2% of its height.
		float multX = 0.825f;
		float multZ = 0.70177776f;
		_WaveButtonMoveRect.sizeDelta = new Vector2(canvasRect.sizeDelta.x * multX, canvasRect.sizeDelta.y * multZ);
	}
}
