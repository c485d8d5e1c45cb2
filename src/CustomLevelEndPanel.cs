/*
 * Shows the end-of-level panel for a custom map and submits the player's rating when they leave.
 * Show records the result, fills the labels and stores the map id. The star and trash controls
 * then collect a rating. Retry and Menu send the result and rating before changing scene. Nothing
 * is sent unless Show ran first and this is not an editor test game.
 */
using UnityEngine;

using UnityEngine.UI;
public class CustomLevelEndPanel : MonoBehaviour
{
	[HideInInspector]
	public bool EditorTestGame;

	[SerializeField] private GameObject _RateObj;
	[SerializeField] private Text Name, Status;
	[SerializeField] private Button[] _Stars;
	[SerializeField] private Color[] _StarColor;
	private int _MapId,
	_StarRating;
	private bool _MarkedAsTrash;
	[SerializeField] private GameObject _MarkedAsTrashCheck;

	//test play
	[SerializeField] private EditorTestPlaySetter _EditorTestPlaySetter;

	private bool _Win, _DidFinishLevel;
	public void Show(bool win)
	{
		PanelsController.instance.ShowHidePanel(PanelsController.instance.RateEditorMap, true);
		_DidFinishLevel = true;
		_Win = win;
		_MapId = GameHandler.instance.CurrentCustomMapId;
		Name.text = EditorReader.LevelName;
		Status.text = win ? "Level Won" : "Level Failed";
		_RateObj.SetActive(!EditorTestGame);
		
		// The played status is 1 for a win and 2 for a loss, keyed by the map id as a string.
		LevelDate.ModifyPlayedLevelStatus(GameHandler.instance.CurrentCustomMapId.ToString(), win ? 1 : 2);
	}

	public void MarkAsTrash()
	{
		_MarkedAsTrash = !_MarkedAsTrash;
		_MarkedAsTrashCheck.SetActive(_MarkedAsTrash);
	}

	public void OnClickStar(int index)
	{
		for (int i = 0; i < _Stars.Length; i++)
		{
			if(i == index)
				_StarRating = i + 1;
			// Stars up to and including the clicked one get the highlight color. For example,
			// index 2 colors three stars and sets the rating to 3.
			_Stars[i].image.color = i <= index ? _StarColor[1]: _StarColor[0];
		}
	}

	public void Retry()
	{
		if(_EditorTestPlaySetter != null)
			_EditorTestPlaySetter.OnRetry();

		OnChangeScene();
		// Stored in the static field so the map id is still available after the LevelBuilderPlay
		// scene loads.
		GameHandler.GloabalCustomMapId = GameHandler.instance.CurrentCustomMapId;
		SceneChanger.ChangeScene("LevelBuilderPlay");
	}
	
	public void Menu()
	{
		OnChangeScene();
		SceneChanger.ChangeScene("MainMenu");
	}

	private void OnChangeScene()
	{
		if(_DidFinishLevel && !EditorTestGame)
		{
			// _StarRating stays 0 if no star was clicked.
			GetSetData.instance.SendMapWinLoseAndRating(_MapId, _StarRating, _Win, _MarkedAsTrash);
			SetLevelAsPlayed();
		}
	}

	private void SetLevelAsPlayed()
	{
	}
}
