/*
 * Runs a sliding card carousel over children Item1, Item2, … of the BackMask, three cards per
 * group, with group g holding items 3g−2 to 3g. On enable it reads the saved maximum for its panel
 * type, picks the group holding the next card and lays it out; the arrow buttons call LeftRight to
 * slide to a neighbouring group. ShowItems starts one MoveItem coroutine per card, staggered
 * through a shared counter, and keeps both arrows off until the slides should be done. Cards get
 * their lock state and view events through IMovableItem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class InMenuItemController : MonoBehaviour
{
    /// <summary>
    /// Selects which saved maximum GetMaxValue reads; Level also caps the opening group at 4.
    /// </summary>
    private enum PanelType
    {
        Level,
        Plasma,
        Cannon,
        Tesla,
        Soliders,
    }
    [SerializeField]
    private PanelType _Type;
    private const float _ItemGapSize = 15;
    /// <summary>
    /// _GroupIndex is the group laid out by the latest ShowItems; _LastGroupIndex is the group last
    /// requested, used to skip repeat requests.
    /// </summary>
    private int _GroupIndex;
    private int _LastGroupIndex                  = 0;
    private const int _ShowableItems             = 3;
    private int _MaxCurrentValue;
    /// <summary>
    /// Read from sizeDelta.x in GetVariables; the view width is also how far cards travel when
    /// sliding off.
    /// </summary>
    private float _ViewRectSize                 = 0;
    private float _ItemsRectSize                = 0;
    private const float _SlideDuration          = 0.5f;
    /// <summary>
    /// Each slide lasts _SlideDuration, and each further card waits one more _StaggerDelay.
    /// </summary>
    private const float _StaggerDelay           = 0.1f;
    [SerializeField]
    private Button _Left;
    [SerializeField]
    private Button _Right;
    /// <summary>
    /// Cards of the group on screen; ShowItems slides these out before filling the list with the
    /// new group.
    /// </summary>
    private List<Transform> _ItemsIn            = new List<Transform>();
    private Transform _BackMask;
    /// <summary>
    /// Save key chosen by GetMaxValue from _Type.
    /// </summary>
    public string Key { get; private set; }
    public bool test;
    void Update()
    {
        if(test)
        {
            test = false;
            UserData.SetInt(Key, 12);
        }
    }
    void OnEnable()
    {
        GetVariables();
    }

    void OnDisable()
    {
        // Both arrows are off while a slide runs (or when one group holds every card). Closing the
        // panel stops the slide part-way, so the cards are put away and the next enable lays the
        // group out again.
        if (_Left.interactable || _Right.interactable) return;
        for (int i = 1; _BackMask.Find("Item" + i) != null; i++)
            _BackMask.Find("Item" + i).gameObject.SetActive(false);
        _ItemsIn.Clear();
        _LastGroupIndex         = 0;
    }

    void GetVariables()
    {
        _BackMask               = transform.Find("Image - BackMask");
        _ViewRectSize           = _BackMask.GetComponent<RectTransform>().sizeDelta.x;
        // Only Item1's width is read, so every card is placed as if it were that wide.
        _ItemsRectSize          = _BackMask.Find("Item1").GetComponent<RectTransform>().sizeDelta.x;

        _MaxCurrentValue        = GetMaxValue();
        // Opens on the group holding card max+1, the next to unlock: a maximum of 4 gives
        // ceil(5/3) = 2, showing Item4–Item6; a maximum of 0 gives group 1.
        _GroupIndex             = Mathf.CeilToInt((_MaxCurrentValue + 1) / 3f);

        if (_Type == PanelType.Level)
        {
            // For the level panel the opening group is capped at 4, which is Item10–Item12.
            _GroupIndex         = _GroupIndex > 4 ? 4 : _GroupIndex;
        }

        // A maximum at the last card opens on the last group that has a card.
        while (_GroupIndex > 1 && _BackMask.Find("Item" + (_GroupIndex * _ShowableItems - (_ShowableItems - 1))) == null)
            _GroupIndex--;

        // _LastGroupIndex starts at 0 (and OnDisable resets it after a stopped slide), so the first
        // enable always lays out a group. Later enables only animate when the group changed.
        if (_LastGroupIndex != _GroupIndex)
        {
            _LastGroupIndex     = _GroupIndex;
            StartCoroutine(ShowItems(_GroupIndex, false));
        }
    }

    /// <summary>
    /// Sets Key for the panel type as a side effect, then returns the saved value under that key.
    /// </summary>
    int GetMaxValue()
    {
        switch(_Type)
        {
            case PanelType.Level:
                Key = "MaxLevelCompleted";
                break;
            case PanelType.Plasma:
                Key = "MaxLevelPlasma";
                break;
            case PanelType.Cannon:
                Key = "MaxLevelCannon";
                break;
            case PanelType.Tesla:
                Key = "MaxLevelTesla";
                break;
            case PanelType.Soliders:
                Key = "MaxLevelSoliders";
                break;
        }
        return UserData.GetInt(Key);
    }

    /// <summary>
    /// Only refreshes the cached maximum; cards keep their lock state until SetItem lays them out
    /// again.
    /// </summary>
    public void OnNewUpgrade()
    {
        _MaxCurrentValue            = GetMaxValue();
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

    public void LeftRight(bool left)
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);

        int index                   = left ? _GroupIndex - 1 : _GroupIndex + 1;

        // A request for the group already last requested starts no second slide.
        if (_LastGroupIndex != index)
        {
            _LastGroupIndex = index;
            StartCoroutine(ShowItems(index, true));
        }
    }

    IEnumerator ShowItems(int groupIndex, bool invokedByButton)
    {
        int count                   = 0;
        // Outgoing cards move away from the new group: going to a higher group slides them left by
        // the view width.
        for(int i = 0; i < _ItemsIn.Count; i++)
        {
            HideItem(_ItemsIn[i], i, _GroupIndex < groupIndex, ref count);
        }
        _ItemsIn.Clear();

        // Group 2 covers Item4 to Item6; a missing item ends the group early, so the last group
        // may hold fewer than three cards.
        int startIndex              = groupIndex * _ShowableItems - (_ShowableItems - 1);
        int maxIndex                = groupIndex * _ShowableItems;
        int currentIndex            = startIndex;
        while(currentIndex <= maxIndex)
        {
            var item                = _BackMask.Find("Item" + currentIndex);
            if (item == null) break;

            SetItem(item, currentIndex, maxIndex, invokedByButton, groupIndex, ref count);

            currentIndex++;
        }

        // Set only after the SetItem calls, which compare groupIndex with the old value to pick a
        // direction.
        _GroupIndex                 = groupIndex;

        _Left.interactable          = false;
        _Right.interactable         = false;

        // count is the number of cards moved; three out and three in gives 6 × 0.1 + 0.5 = 1.1 s,
        // at least as long as the latest-starting slide.
        yield return new WaitForSeconds(count * _StaggerDelay + _SlideDuration);

        // Each arrow is enabled only if a card exists just past that edge of the group.
        _Left.interactable          = _BackMask.Find("Item" + (startIndex - 1)) != null;
        _Right.interactable         = _BackMask.Find("Item" + (maxIndex + 1)) != null;
    }

    void HideItem(Transform item, int index, bool left, ref int count)
    {
        Vector3 endPost             = item.localPosition;
        endPost.x                   = left ? endPost.x - _ViewRectSize : endPost.x + _ViewRectSize;

        // Going to a higher group the outgoing cards start at 0, 0.1 and 0.2 s in list order;
        // going back they start at 0.3, 0.2 and 0.1 s, so the card on the leading edge moves
        // first.
        float wait                  = left ? count * _StaggerDelay : (_ShowableItems - count) * _StaggerDelay;

        StartCoroutine(MoveItem(item, item.localPosition, endPost, wait));

        count++;
    }

    void SetItem(Transform itemTransform, int index, int maxIndex, bool invokedByButton, int groupIndex, ref int count)
    {
        _ItemsIn.Add(itemTransform);

        IMovableItem item           = GetMovableItem(itemTransform);
        // Cards up to one past the saved maximum are unlocked: with a maximum of 4, Item1–Item5
        // show data and Item6 shows the lock.
        item.ShowHideData(_MaxCurrentValue + 1 >= index, index);

        // The card's place in its group becomes slot 1–3 (maxIndex−2 gives 1, maxIndex gives 3),
        // which PositionInPanel turns into an x position.
        Vector3 startPost           = new Vector3(PositionInPanel(_ShowableItems - (maxIndex - index)), itemTransform.localPosition.y, 0);
        // A layout not started by an arrow snaps cards into place and fires OnEnterView at once.
        if (!invokedByButton)
        {
            itemTransform.localPosition = startPost;
            item.OnEnterView();

            itemTransform.gameObject.SetActive(true);
        }
        else
        {
            Vector3 middlePost      = startPost;
            float wait;
            if (groupIndex > _GroupIndex)
            {
                middlePost.x        += _ViewRectSize;
                // count carries on from the hide pass, so after three cards leave, incoming cards
                // from the right wait 0.3, 0.4 and 0.5 s.
                wait                = count * _StaggerDelay;
            }
            else
            {
                middlePost.x        -= _ViewRectSize;
                // Going back, cards come from the left in reverse order: after three hides the
                // waits are 0.6, 0.5 and 0.4 s.
                wait                = (_ShowableItems * 2 - (count - _ShowableItems)) * _StaggerDelay;
            }

            StartCoroutine(MoveItem(itemTransform, middlePost, startPost, wait, item));
        }

        count++;
    }

    float PositionInPanel(int index)
    {
        // Slot k's x relative to the mask centre: width 200, gap 15 and view 630 put slot 1 at 215
        // − 315 − 100 = −200.
        return _ItemsRectSize * index + _ItemGapSize * index - _ViewRectSize / 2 - _ItemsRectSize / 2;
    }

    IEnumerator MoveItem(Transform item, Vector3 positionStart, Vector3 positionEnd, float wait, IMovableItem movableItem = null)
    {
        yield return new WaitForSeconds(wait);

        // A target within half the view width marks an arriving card; it is switched on before
        // moving, while a leaving card is switched off after it stops.
        bool enter                  = Mathf.Abs(positionEnd.x) < _ViewRectSize / 2;
        bool eventFired             = false;
        if (enter)
            item.gameObject.SetActive(enter);


        if(movableItem == null)
        {
            movableItem             = GetMovableItem(item);
        }

        float startTime             = Time.time;
        float normalize             = 0;
        while (normalize < 1)
        {
            // Time-based and clamped to 1, so the last frame lands exactly on positionEnd at any
            // frame rate.
            normalize               = (Time.time - startTime) / _SlideDuration;
            normalize               = normalize > 1 ? 1 : normalize;

            item.localPosition      = Vector3.Lerp(positionStart, positionEnd, normalize);

            if(!eventFired)
            {
                if (enter)
                {
                    if (Mathf.Abs(item.localPosition.x) <= _ViewRectSize / 2 - _ItemsRectSize * 0.4f)
                    {
                        movableItem.OnEnterView();
                        eventFired  = true;
                    }
                }
                else
                {
                    if (Mathf.Abs(item.localPosition.x) >= _ViewRectSize / 2 - _ItemsRectSize * 0.4f)
                    {
                        movableItem.OnExitView();
                        eventFired  = true;
                    }
                }
            }

            yield return null;
        }
        item.gameObject.SetActive(enter);
    }

    IMovableItem GetMovableItem(Transform tran)
    {
        var comps           = tran.GetComponents<Component>();
        // Scans from the last component back, so if several implement IMovableItem the last one
        // wins; returns null if none does.
        for(int i = comps.Length - 1; i >= 0; i--)
        {
            if (typeof(IMovableItem).IsAssignableFrom(comps[i].GetType()))
            {
                return (IMovableItem)comps[i];
            }
        }
        return null;
    }
}
