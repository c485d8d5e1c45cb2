/*
 * Shop menu with four panels in two pairs, [0] with [1] and [2] with [3]. Switch slides one pair
 * out by _Side and brings the other in from the opposite side, each panel in its own coroutine.
 * Panels left far off screen are tracked, deactivated when the menu is enabled or closed, and
 * reactivated once it has opened. The pair and exit buttons stay disabled while any slide runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneralShopMenu : MonoBehaviour
{
    /// <summary>
    /// Lets OpenMenu open only one sub-panel per enable; OnEnable resets it.
    /// </summary>
    private bool _Clicked = false;
    private bool _Pair1 = false;

    [SerializeField]
    private Transform[] _Panels;

    [SerializeField]
    private Button[] _Buttons;

    [SerializeField]
    private Button _Exit;

    /// <summary>
    /// Counts slides in progress and also sets each new slide's delay.
    /// </summary>
    public float _Count = 0;

    /// <summary>
    /// X positions of the two columns and the distance a panel travels off screen.
    /// </summary>
    private float _Xone = -32;
    private float _Xtwo = 222;
    private float _Side = 900;

    private List<Transform> _PanelsToHide = new List<Transform>();

    private void OnEnable()
    {
        _Clicked = false;
        ShowHidePanels(false);
    }

    private IEnumerator MoveObjects(Transform panel, float startX, float endX)
    {
        Vector3 startPos = panel.localPosition;
        startPos.x = startX;
        Vector3 endPos = panel.localPosition;
        endPos.x = endX;
        panel.localPosition = startPos;

        // An end x beyond 300 either way means off screen, so the panel is tracked for hiding;
        // landing back on screen untracks it.
        if (Mathf.Abs(endX) > 300)
        {
            if (!_PanelsToHide.Contains(panel))
            {
                _PanelsToHide.Add(panel);
            }
        }
        else if (_PanelsToHide.Contains(panel))
        {
            _PanelsToHide.Remove(panel);
        }

        if (_Count == 0)
        {
            _Buttons[0].interactable = false;
            _Buttons[1].interactable = false;
            _Exit.interactable = false;
        }
        _Count++;
        panel.gameObject.SetActive(true);
        // StartCoroutine runs each slide up to its first yield at once, so four slides started
        // together wait 0, 0.2, 0.4 and 0.6 seconds, then each lasts 0.5 seconds.
        float delay = (_Count - 1) * 0.2f;
        yield return new WaitForSeconds(delay);
        float duration = 0.5f;
        float startTime = Time.time;
        float normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / duration;
            normalize = normalize > 1 ? 1 : normalize;
            panel.localPosition = Vector3.Lerp(startPos, endPos, normalize);
            yield return new WaitForEndOfFrame();
        }

        _Count--;
        // Only the last slide to finish turns the buttons back on.
        if (_Count == 0)
        {
            _Buttons[0].interactable = true;
            _Buttons[1].interactable = true;
            _Exit.interactable = true;
        }
    }

    /// <summary>
    /// _Pair1 flips on every call: true brings panels 0 and 1 in and sends 2 and 3 out, false the
    /// reverse. Left false moves outgoing panels right with incoming ones arriving from the left;
    /// Left true does the opposite.
    /// </summary>
    public void Switch(bool Left)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        _Pair1 = !_Pair1;
        if (!Left)
        {
            if (_Pair1)
            {
                StartCoroutine(MoveObjects(_Panels[3], _Xtwo, _Xtwo + _Side));
                StartCoroutine(MoveObjects(_Panels[2], _Xone, _Xone + _Side));
                StartCoroutine(MoveObjects(_Panels[1], _Xtwo - _Side, _Xtwo));
                StartCoroutine(MoveObjects(_Panels[0], _Xone - _Side, _Xone));

            }
            else
            {
                StartCoroutine(MoveObjects(_Panels[1], _Xtwo, _Xtwo + _Side));
                StartCoroutine(MoveObjects(_Panels[0], _Xone, _Xone + _Side));
                StartCoroutine(MoveObjects(_Panels[3], _Xtwo - _Side, _Xtwo));
                StartCoroutine(MoveObjects(_Panels[2], _Xone - _Side, _Xone));
            }
        }

        else if (_Pair1)
        {
            StartCoroutine(MoveObjects(_Panels[2], _Xone, _Xone - _Side));
            StartCoroutine(MoveObjects(_Panels[3], _Xtwo, _Xtwo - _Side));
            StartCoroutine(MoveObjects(_Panels[0], _Xone + _Side, _Xone));
            StartCoroutine(MoveObjects(_Panels[1], _Xtwo + _Side, _Xtwo));

        }

        else
        {
            StartCoroutine(MoveObjects(_Panels[0], _Xone, _Xone - _Side));
            StartCoroutine(MoveObjects(_Panels[1], _Xtwo, _Xtwo - _Side));
            StartCoroutine(MoveObjects(_Panels[2], _Xone + _Side, _Xone));
            StartCoroutine(MoveObjects(_Panels[3], _Xtwo + _Side, _Xtwo));
        }
    }

    public void Exit()
    {
        PanelsController.instance.ShowHidePanel(gameObject, false, null);
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        ShowHidePanels(false);
    }

    public void Show()
    {
        if (!PanelsController.instance.PanelsInScreen.Contains(gameObject))
        {
            SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
            // The callback reactivates the off-screen panels after the panel is shown.
            PanelsController.instance.ShowHidePanel(gameObject, true, () => ShowHidePanels(true));
        }
    }

    public void OpenMenu(GameObject panel)
    {
        if (_Clicked)
        {
            return;
        }
        _Clicked = true;
        PanelsController.instance.ShowHidePanel(panel, true, null);
    }

    private void ShowHidePanels(bool status)
    {
        foreach (Transform panel in _PanelsToHide)
        {
            panel.gameObject.SetActive(status);
        }
    }
}
