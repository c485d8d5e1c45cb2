/*
 * Drives the hero shop's four hero buttons. ManagedStart must run before OnEnable indexes the
 * button list: it finds children Item1–Item4 in that order, maps them to FatMale, Girl, Flying and
 * Male, wires each click to the training panel and stores each button's Animator by hero type.
 * Each time the panel is enabled, every button's back glow is tinted with the in-use or not-in-use
 * colour. OnNewHero switches one button's attention animation and tells MainMenuGeneral whether
 * any hero button still animates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HeroShop : MonoBehaviour
{
    [SerializeField]
    private TrainHero trainHero;
    [SerializeField]
    private Color _InUse;
    [SerializeField]
    private Color _NotInUse;

    /// <summary>
    /// Lets only one hero click through per enable; OnEnable clears it.
    /// </summary>
    private bool _Clicked;
    private List<Transform> _HeroButtons                           = new List<Transform>();
    private Dictionary<UnitHero.HeroType, Animator> _ButtonAnimators = new Dictionary<UnitHero.HeroType, Animator>();

    void OnEnable()
    {
        _Clicked = false;

        // Indexes 0–3 follow the Item1–Item4 order set in ManagedStart, so the hero types here
        // must stay in the same order.
        _HeroButtons[0].Find("Image - BackGlow").GetComponent<Image>().color = UnitHero.IsHeroInUse(UnitHero.HeroType.FatMale)  ? _InUse : _NotInUse;
        _HeroButtons[1].Find("Image - BackGlow").GetComponent<Image>().color = UnitHero.IsHeroInUse(UnitHero.HeroType.Girl)     ? _InUse : _NotInUse;
        _HeroButtons[2].Find("Image - BackGlow").GetComponent<Image>().color = UnitHero.IsHeroInUse(UnitHero.HeroType.Flying)   ? _InUse : _NotInUse;
        _HeroButtons[3].Find("Image - BackGlow").GetComponent<Image>().color = UnitHero.IsHeroInUse(UnitHero.HeroType.Male)     ? _InUse : _NotInUse;
    }

    public void ManagedStart()
    {
        _HeroButtons.Add(this.transform.Find("Item1"));
        _HeroButtons.Add(this.transform.Find("Item2"));
        _HeroButtons.Add(this.transform.Find("Item3"));
        _HeroButtons.Add(this.transform.Find("Item4"));

        // Each lambda captures a constant hero type, so a button always opens training for the
        // same hero.
        _HeroButtons[0].GetComponent<Button>().onClick.AddListener(() => HeroClicked(UnitHero.HeroType.FatMale));
        _HeroButtons[1].GetComponent<Button>().onClick.AddListener(() => HeroClicked(UnitHero.HeroType.Girl));
        _HeroButtons[2].GetComponent<Button>().onClick.AddListener(() => HeroClicked(UnitHero.HeroType.Flying));
        _HeroButtons[3].GetComponent<Button>().onClick.AddListener(() => HeroClicked(UnitHero.HeroType.Male));

        _ButtonAnimators.Add(UnitHero.HeroType.FatMale, _HeroButtons[0].Find("Button - hero").GetComponent<Animator>());
        _ButtonAnimators.Add(UnitHero.HeroType.Girl, _HeroButtons[1].Find("Button - hero").GetComponent<Animator>());
        _ButtonAnimators.Add(UnitHero.HeroType.Flying, _HeroButtons[2].Find("Button - hero").GetComponent<Animator>());
        _ButtonAnimators.Add(UnitHero.HeroType.Male, _HeroButtons[3].Find("Button - hero").GetComponent<Animator>());

        foreach (var hero in _ButtonAnimators.Keys)
        {
            // A hero for which GetHeroFirstAvailable returns 0 starts with its animation on, and
            // the menu mark is settled once all four are set.
            OnNewHero(hero, TrainHero.GetHeroFirstAvailable(hero) == 0);
        }
    }

    void HeroClicked(UnitHero.HeroType heroType)
    {
        if (_Clicked) return;
        _Clicked = true;


        trainHero.Show(heroType);
    }

    public void OnNewHero(UnitHero.HeroType type, bool active)
    {
        _ButtonAnimators[type].enabled = active;

        // A disabled Animator leaves the button at whatever scale the animation reached, so the
        // scale is put back to one.
        if (!active)
            _ButtonAnimators[type].transform.localScale = Vector3.one;

        // The parameter is reused to report whether any of the four animators is still on; turning
        // off Girl while Male animates still reports true.
        active = false;
        foreach (var item in _ButtonAnimators.Keys)
        {
            if (_ButtonAnimators[item].enabled) active = true;
        }
        MainMenuGeneral.instance.OnNewHero(active);
    }

    public void Show()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(this.gameObject, true);
    }

    public void Exit()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(this.gameObject, false);
    }
}
