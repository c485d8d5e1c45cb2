using UnityEngine;

/// <summary>
/// Test play of the editor's level. In the editor, TestPlay hands the level to LevelBuilderPlay
/// the way a custom level goes (UserData "playEditorLevel"). In LevelBuilderPlay, it puts the end
/// panel in test mode, keeps it there on Retry, and offers the way back to the editor, which then
/// opens on the tested level. Must sit on an active object so Start runs before the level ends.
/// </summary>
public class EditorTestPlaySetter : MonoBehaviour
{
    /// <summary>
    /// Set when LevelBuilderPlay is loaded for a test play, read once there.
    /// </summary>
    private static bool _TestPlay;

    /// <summary>
    /// Set when going back to the editor, read once by EditorSaveLoadHandler.
    /// </summary>
    public static bool ReturnToEditor;

    /// <summary>
    /// The back-to-editor button of the play scene, shown in test play only.
    /// </summary>
    [SerializeField] private GameObject _BackToEditorButton;

    private void Start()
    {
        // Only the play scene has a GameHandler.
        if (GameHandler.instance == null)
            return;
        GameHandler.instance.CustomLevelEndPanelObj.EditorTestGame = _TestPlay;
        _TestPlay = false;
        _BackToEditorButton.SetActive(GameHandler.instance.CustomLevelEndPanelObj.EditorTestGame);
    }

    public void TestPlay()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        if (!EditorSaveLoadHandler.instance.CheckLevel(true))
            return;
        UserData.SetString("playEditorLevel", EditorSaveLoadHandler.instance.GetLevelJson());
        // A test play has no server level.
        GameHandler.GloabalCustomMapId = 0;
        _TestPlay = true;
        SceneChanger.ChangeScene("LevelBuilderPlay");
    }

    /// <summary>
    /// Called by CustomLevelEndPanel.Retry before it reloads LevelBuilderPlay.
    /// </summary>
    public void OnRetry()
    {
        _TestPlay = GameHandler.instance.CustomLevelEndPanelObj.EditorTestGame;
    }

    public void BackToEditor()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        ReturnToEditor = true;
        SceneChanger.ChangeScene("LevelBuilder");
    }
}
