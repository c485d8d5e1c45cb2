/*
 * One level card in the level-selection carousel, set up by InMenuItemController through
 * IMovableItem. ShowHideData stores the level number and shows either the lock or the card's
 * picture, difficulty text and star row, each read from saved data under a key ending in that
 * number. Clicking an unlocked card opens the single-player mode panel and hands it the level
 * number, the picture holder and the name shown on the card.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour, IMovableItem
{
    [SerializeField]
    private GameObject[] _Stars;
    [SerializeField]
    private GameObject _Lock;
    [SerializeField]
    private GameObject _ImageHolder;
    [SerializeField]
    private GameObject _Diffucilty;
    [SerializeField]
    private Text _DiffuciltyText;
    private int _Index;
    /// <summary>
    /// Set only by ShowHideData; a card never set up ignores clicks.
    /// </summary>
    private bool canPlay;

    /// <summary>
    /// Allows one accepted click per enable.
    /// </summary>
    private bool _Clicked;
    void OnEnable()
    {
        _Clicked            = false;
    }

    public void ShowHideData(bool show, int index)
    {
        _Index                      = index;

        if (show)
        {
            SetAvailable();
        }
        else
        {
            SetLocked();
        }
    }

    void SetLocked()
    {
        canPlay                     = false;
        _Lock.SetActive(true);
        _ImageHolder.SetActive(false);
        _Diffucilty.SetActive(false);
        for (int i = 0; i < _Stars.Length; i++)
        {
            _Stars[i].SetActive(false);
        }
    }
    void SetAvailable()
    {
        canPlay                     = true;
        _Lock.SetActive(false);
        _ImageHolder.SetActive(true);
        _DiffuciltyText.text        = DiffuclityPassed();
        _Diffucilty.SetActive(true);

        int passed                  = StarPassed();
        for (int i = 0; i < _Stars.Length; i++)
        {
            // With 2 stars passed and three star objects, the first two are white and the third is
            // drawn at 30% alpha.
            _Stars[i].GetComponent<Image>().color = i + 1 <= passed ? Color.white : new Color(1, 1, 1, 0.3f);
        }
    }

    int StarPassed()
    {
        return UserData.GetInt("LevelCompletedStars" + _Index);
    }

    string DiffuclityPassed()
    {
        string dif                  = UserData.GetString("LevelCompletedDifficulty" + _Index);
        // A missing or empty saved difficulty is shown as "Unfinish".
        dif                         = string.IsNullOrEmpty(dif) ? "Unfinish" : dif;
        return                        dif;
    }

    public void OnClick()
    {
        if (!canPlay || _Clicked) return;
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        _Clicked = true;
        PanelsController.instance.ShowHidePanel(PanelsController.instance.SinglePlayerModePanel, true);
        // If no SinglePlayerMode instance is set yet, Awake is called by hand on the panel's
        // component before Insert uses the instance.
        if (SinglePlayerMode.instance == null) PanelsController.instance.SinglePlayerModePanel.GetComponent<SinglePlayerMode>().Awake();
        SinglePlayerMode.instance.Insert(_Index, _ImageHolder, MapName());
    }

    string MapName()
    {
        // Relies on the child names "NameBack - Image" and "Text - Name".
        return transform.Find("NameBack - Image").Find("Text - Name").GetComponent<Text>().text;
    }

    public void PlayEndless()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        UserData.SetInt("CurrentLevel", 0);
        SceneChanger.ChangeScene("GameLevel");
    }

    public void OnEnterView()
    {

    }

    public void OnExitView()
    {

    }


}
