/*
 * Registers itself as the static instance on Awake and opens or closes the wiki panel through
 * PanelsController with a click. It toggles its display models, which WikiItem hides while an
 * entry is open, and passes each category button to WikiItem.instance.Show.
 */
using UnityEngine;

public class WikiMenu : MonoBehaviour
{
    public static WikiMenu instance;
    [SerializeField] private GameObject[] _Models;

    private void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        gameObject.SetActive(true);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.WikiPanel, true);
    }

    public void Exit()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.WikiPanel, false);
    }


    public void ShowModels(bool show)
    {
        for (int i = 0; i < _Models.Length; i++)
        {
            _Models[i].SetActive(show);
        }
    }


    public void CategoryOnClick(int category)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        WikiItem.instance.Show(category);
    }
}
