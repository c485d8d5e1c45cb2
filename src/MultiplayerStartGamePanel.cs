/*
 * Drives the pre-match UI: it hides the ready button once the player is ready, shows the countdown
 * text, and at game start removes the start group and shows the opponent's lives.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerStartGamePanel : MonoBehaviour
{
    public static MultiplayerStartGamePanel instance;
    [SerializeField]
    Text _EnemyLives;
    [SerializeField]
    Text _StartText;
    [SerializeField]
    GameObject _ReadyButton;
    [SerializeField]
    GameObject _StartParent;
    [SerializeField]
    GameObject _LivesParent;
    void Awake()
    {
        instance = this;
    }
    public void ShowStartPanel()
    {
        _ReadyButton.SetActive(false);
        _StartParent.SetActive(true);
    }
    public void ShowStartText(string txt)
    {
        _StartText.text = txt;
    }
    public void ShowOpponentLives()
    {
        // Destroyed rather than hidden, so this runs once per match; GameStart guards that.
        Destroy(_StartParent);
        _LivesParent.SetActive(true);
    }
    public void ShowLives(int lives)
    {
        lives = lives < 0 ? 0 : lives;
        _EnemyLives.text = lives.ToString();
    }
}
