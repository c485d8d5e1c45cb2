/*
 * Fills one custom-level list entry from a LevelDate record and hands that record to the play menu
 * when Play is pressed. The played label's text and color both use PlayedStatus as an index, so
 * both arrays need an entry for every status value.
 */
using UnityEngine;
using UnityEngine.UI;


public class CustomLevelItem : MonoBehaviour
{
	[SerializeField] private Text Name, Win, Lost, Rating, Played;
	[SerializeField] private Color[] Colors;
	private LevelDate _Data;
	[SerializeField] private string[] PlayedStrings;
	
	[SerializeField] private CustomLevelPlayMenu _PlayeMenu;

	public void SetData(LevelDate data)
	{
		Name.text = data.LevelName;
		Win.text = "Win : " + data.Win;
		Lost.text = "Lost : " + data.Lost;
		// The "#.##" format turns a rating of 0 into an empty string, so that case is replaced
		// with "0". A rating of 3.456 shows as 3.46.
		string _rate = data.Rating.ToString("#.##") == string.Empty ? "0" : data.Rating.ToString("#.##");
		Rating.text = "Rating : " + _rate;
		_Data = data;
		
		SetPlayed(data.PlayedStatus);
	}

	private void SetPlayed(int playedStatus)
	{
		Played.text = PlayedStrings[playedStatus];
		Played.color = Colors[playedStatus];
	}

	public void Play()
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		_PlayeMenu.SetData(_Data);
	}
}
