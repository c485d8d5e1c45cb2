/*
 * Browses uploaded custom levels in three categories, five per page, and shows them as list items.
 * Each category keeps a cache of fetched levels per page in static fields, so a page seen once is
 * shown again without a request until ClearData drops everything. Showing a page takes what the
 * cache holds, asks GetSetData only for the missing entries, and parses the reply in a coroutine
 * that fills both the page list and the cache before building items. While a request is out, every
 * category and paging button is disabled, and the reply or error handler turns them back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using UnityJson;

public class CustomLevelMenu : MonoBehaviour
{
    /// <summary>
    /// The values double as indexes into CategoryButtons in ShowCategory and as the category number
    /// sent with each map request.
    /// </summary>
    public enum CategoryType
    {
        TopRated = 0,
        New = 1,
        Random = 2
    }

    private const int ItemsInPage = 5;

    /// <summary>
    /// These are static, so they outlive the menu being disabled. OnEnable refetches all three
    /// while any of them is still zero, and ClearData zeroes them.
    /// </summary>
    public static int MinSqlIndex = 0;
    public static int MaxSqlIndex = 0;
    public static int SqlCount = 0;

    /// <summary>
    /// These are shared by every instance, so their page caches persist until ClearData sets them
    /// back to null.
    /// </summary>
    private static Category TopRated;
    private static Category New;
    private static Category Random;

    /// <summary>
    /// Null until the first ShowCategory, which makes OnEnable fall back to TopRated.
    /// </summary>
    private Category _LastCategory;

    [SerializeField]
    private GameObject _ErrorMessage;

    [SerializeField]
    private GameObject _LevelItemPrefab;

    [SerializeField]
    private Button Next;
    [SerializeField]
    private Button NextNext;
    [SerializeField]
    private Button Back;
    [SerializeField]
    private Button BackBack;

    [SerializeField]
    private Button[] CategoryButtons;

    [SerializeField]
    private Sprite[] ButtonsSprite;

    /// <summary>
    /// Set when the last reply came back short or unusable; while it is true, Next and NextNext
    /// stay disabled.
    /// </summary>
    private bool _RecivedNextError;

    [SerializeField]
    private Text Page;

    /// <summary>
    /// CreateItems and ErrorOnRequest deactivate these items before replacing or hiding them.
    /// </summary>
    private List<CustomLevelItem> _LevelItems = new List<CustomLevelItem>();
    private List<LevelDate> CurrentLevelDatas = new List<LevelDate>();

    /// <summary>
    /// Only creates categories that are still null, so caches built by an earlier instance are
    /// reused.
    /// </summary>
    private void Awake()
    {
        if (TopRated == null)
        {
            TopRated = new Category(CategoryType.TopRated);
        }

        if (New == null)
        {
            New = new Category(CategoryType.New);
        }

        if (Random == null)
        {
            Random = new Category(CategoryType.Random);
        }
    }

    private void OnEnable()
    {
        // Until SetMinMax stores the reply, SqlCount stays zero and EnableNext keeps Next
        // disabled.
        if (MinSqlIndex == 0 || MaxSqlIndex == 0 || SqlCount == 0)
        {
            GetSetData.instance.GetMinMax(SetMinMax, ErrorOnRequest);
        }

        if (_LastCategory == null)
        {
            ShowCategory((int)TopRated.Type);
        }
        else
        {
            ShowCategory((int)_LastCategory.Type);
        }

    }

    public static void ClearData()
    {
        MinSqlIndex = 0;
        MaxSqlIndex = 0;
        SqlCount = 0;
        TopRated = null;
        New = null;
        Random = null;
    }

    /// <summary>
    /// The enum value arrives as an int, and values outside the enum fall to New. The chosen
    /// category always restarts at page 1 and is reloaded.
    /// </summary>
    public void ShowCategory(int typeAsInt)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        CategoryType cat = (CategoryType)typeAsInt;

        Category category;
        switch (cat)
        {
            case CategoryType.TopRated:
                category = TopRated;
                break;
            case CategoryType.New:
                category = New;
                break;
            case CategoryType.Random:
                category = Random;
                break;
            default:
                category = New;
                break;
        }

        _RecivedNextError = false;
        _LastCategory = category;
        _LastCategory.CurrentPage = 1;
        GetLevels();

        // The button whose index equals the category number gets ButtonsSprite[1] and the rest get
        // ButtonsSprite[0]; for example, New (1) highlights the second button.
        for (int i = 0; i < CategoryButtons.Length; i++)
        {
            CategoryButtons[i].image.sprite = (int)_LastCategory.Type == i ? ButtonsSprite[1] : ButtonsSprite[0];
        }
        _ErrorMessage.SetActive(false);
    }

    private void GetLevels()
    {
        CurrentLevelDatas.Clear();

        int currPage = _LastCategory.CurrentPage;
        // Runs before any request, so the page label updates even before the data arrives.
        OnPageChange();

        // startIndex is the global offset of the page's first level. It is advanced once per
        // cached entry, so it ends at the offset of the first missing one.
        int startIndex = (currPage - 1) * ItemsInPage;
        int maximum = currPage * ItemsInPage;

        if (_LastCategory.PageMaps.ContainsKey(currPage))
        {
            for (int i = 0; i < _LastCategory.PageMaps[currPage].Count; i++)
            {
                startIndex++;
                CurrentLevelDatas.Add(_LastCategory.PageMaps[currPage][i]);
            }
        }

        // Example: page 2 with 3 cached levels moves startIndex from 5 to 8 with a maximum of 10,
        // so 2 levels are requested from offset 8. A full page gives 0 and is shown straight from
        // the cache.
        int internalMax = maximum - startIndex;
        int internalStart = startIndex;

        if (internalMax > 0)
        {
            GetSetData.instance.RequestMaps((int)_LastCategory.Type, internalMax, internalStart, LevelsAsRawText, ErrorOnRequest);
            DisableDataCallsOptions();
            
        }
        else
        {
            _RecivedNextError = false;
            CreateItems(CurrentLevelDatas.ToArray());
            EnableDataCallsOptions();
        }
    }

    /// <summary>
    /// Unity's overloaded == reports a destroyed component as null, so a reply that arrives after
    /// the menu is destroyed is dropped.
    /// </summary>
    private void LevelsAsRawText(string text)
    {
        if (this == null)
        {
            return;
        }
        StartCoroutine(LevelsAsRawTextCR(text));
    }

    private IEnumerator LevelsAsRawTextCR(string text)
    {
        int length = text.Length;

        // Strips trailing spaces one at a time, stopping at the first other character.
        for (int i = length - 1; i >= 0; i--)
        {
            if (text.Substring(i, 1).Equals(" "))
            {
                text = text.Remove(i, 1);
            }
            else
            {
                break;
            }
        }
        bool recivedNew = true;
        // Replies shorter than 10 characters after trimming are logged and treated as no data,
        // which disables Next.
        if (text.Length < 10)
        {
            Debug.LogError(text);
            recivedNew = false;
        }

        if (recivedNew)
        {
            // Removes the single character just before the last one, then parses the rest.
            text = text.Remove(text.Length - 2, 1);

            UnityJson.UnityJson.instance.StartRead(text);
            // The parser runs over several frames, so this polls finish once per frame before
            // reading ctx.
            while (!UnityJson.UnityJson.instance.finish)
                yield return null;

            JSONArray jsons = UnityJson.UnityJson.instance.ctx.AsArray;

            for (int i = 0; i < jsons.Count; i++)
            {
                JSONClass json = jsons[i].AsObject;
                // Each array element is an object whose first field holds the level's own fields.
                LevelDate data = new LevelDate(json[0].AsObject);

                // Entries are filed under the page that is current when the reply arrives; paging
                // and category buttons stay disabled meanwhile.
                if (!_LastCategory.PageMaps.ContainsKey(_LastCategory.CurrentPage))
                {
                    _LastCategory.PageMaps.Add(_LastCategory.CurrentPage, new List<LevelDate>());
                }

                // Both checks compare LevelID, so a level already on the page or already cached is
                // not added twice.
                bool addToList = true;
                foreach (LevelDate existingData in CurrentLevelDatas)
                {
                    if (existingData.LevelID == data.LevelID)
                    {
                        addToList = false;
                    }
                }
                if (addToList)
                {
                    CurrentLevelDatas.Add(data);
                }

                bool addToDic = true;
                foreach (LevelDate existingData in _LastCategory.PageMaps[_LastCategory.CurrentPage])
                {
                    if (existingData.LevelID == data.LevelID)
                    {
                        addToDic = false;
                    }
                }
                if (addToDic)
                {
                    _LastCategory.PageMaps[_LastCategory.CurrentPage].Add(data);
                }
            }

            // A reply with fewer than ItemsInPage entries is taken as the end of the list.
            if (jsons.Count < ItemsInPage)
            {
                _RecivedNextError = true;
            }
            else
            {
                _RecivedNextError = false;
            }
        }
        else
        {
            _RecivedNextError = true;
        }

        // With no levels at all, the previous items are left on screen.
        if (CurrentLevelDatas.Count > 0)
        {
            CreateItems(CurrentLevelDatas.ToArray());
        }

        EnableDataCallsOptions();

    }

    /// <summary>
    /// Earlier items are deactivated rather than destroyed. Each new item is parented beside the
    /// prefab and stacked down from y 90 in steps of 52.5, so five items sit at 90, 37.5, -15,
    /// -67.5 and -120.
    /// </summary>
    private void CreateItems(LevelDate[] leveldatas)
    {
        foreach (CustomLevelItem item in _LevelItems)
        {
            item.gameObject.SetActive(false);
        }

        _LevelItems.Clear();

        for (int i = 0; i < leveldatas.Length; i++)
        {
            GameObject item = ReferanceHandler.instance.Get(_LevelItemPrefab);
            item.SetActive(true);
            CustomLevelItem script = item.GetComponent<CustomLevelItem>();
            _LevelItems.Add(script);
            script.SetData(leveldatas[i]);
            item.transform.SetParent(_LevelItemPrefab.transform.parent, false);
            item.transform.localPosition = new Vector3(_LevelItemPrefab.transform.localPosition.x, 90f - (52.5f * i), 0);
        }
    }

    /// <summary>
    /// The page is clamped to at least 1; only the Next buttons' rules limit it from above.
    /// </summary>
    public void ChangePage(int value)
    {

        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        _LastCategory.CurrentPage += value;
        _LastCategory.CurrentPage = _LastCategory.CurrentPage < 1 ? 1 : _LastCategory.CurrentPage;

        GetLevels();
    }

    /// <summary>
    /// Hides the list and shows the error message, but leaves CurrentLevelDatas and the cache
    /// untouched.
    /// </summary>
    private void ErrorOnRequest()
    {
        if (this == null)
        {
            return;
        }

        foreach (CustomLevelItem item in _LevelItems)
        {
            item.gameObject.SetActive(false);
        }

        _ErrorMessage.SetActive(true);
        EnableDataCallsOptions();
    }

    /// <summary>
    /// Expects three comma-separated integers: max index, min index, then count. Anything else
    /// throws.
    /// </summary>
    private void SetMinMax(string data)
    {
        string[] values = data.Split(',');
        MaxSqlIndex = int.Parse(values[0]);
        MinSqlIndex = int.Parse(values[1]);
        SqlCount = int.Parse(values[2]);
    }

    private void OnPageChange()
    {
        Page.text = _LastCategory.CurrentPage.ToString();
        Next.interactable = EnableNext();
        NextNext.interactable = EnableNextNext();
        Back.interactable = EnableBack();
        BackBack.interactable = EnableBack();
    }

    private void DisableDataCallsOptions()
    {
        for (int i = 0; i < CategoryButtons.Length; i++)
        {
            CategoryButtons[i].interactable = false;
        }

        Next.interactable = false;
        NextNext.interactable = false;
        Back.interactable = false;
        BackBack.interactable = false;
    }

    private void EnableDataCallsOptions()
    {
        for (int i = 0; i < CategoryButtons.Length; i++)
        {
            CategoryButtons[i].interactable = true;
        }

        Next.interactable = EnableNext();
        NextNext.interactable = EnableNextNext();
        Back.interactable = EnableBack();
        BackBack.interactable = EnableBack();
    }

    /// <summary>
    /// Next turns off once the current page reaches the total. With SqlCount 12, page 2 (10) allows
    /// it and page 3 (15) does not.
    /// </summary>
    private bool EnableNext()
    {
        if (_LastCategory.CurrentPage * ItemsInPage >= SqlCount)
        {
            return false;
        }
        return !_RecivedNextError;
    }

    /// <summary>
    /// Needs more than three pages beyond the current one; from page 1, the count must exceed 20.
    /// </summary>
    private bool EnableNextNext()
    {
        if ((_LastCategory.CurrentPage + 3) * ItemsInPage >= SqlCount)
        {
            return false;
        }
        return !_RecivedNextError;
    }

    private bool EnableBack()
    {
        return _LastCategory.CurrentPage > 1;
    }

    public void Show()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(gameObject, true, null);
    }

    public void Exit()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(gameObject, false, null);
    }
}

/// <summary>
/// Per-category state: the page being viewed and a cache mapping page numbers to the levels fetched
/// for them.
/// </summary>
public class Category
{
    public CustomLevelMenu.CategoryType Type;
    public Dictionary<int, List<LevelDate>> PageMaps = new Dictionary<int, List<LevelDate>>();
    public int CurrentPage = 1;

    public Category(CustomLevelMenu.CategoryType type)
    {
        Type = type;
    }
}
