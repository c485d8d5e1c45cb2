/*
 * Closes the tower-upgrade help panel when a button is pressed, plays a click and sets time scale
 * back to 1; NeverShow also stores 1 under Keys.ShowTowerUpgradeHelp.
 */
using UnityEngine;

public class UpgradeTowerHelp : MonoBehaviour
{
    /// <summary>
    /// Stops a second press from running either handler again; OnEnable clears it so the panel
    /// works each time it is shown.
    /// </summary>
    private bool clicked;
    private void OnEnable()
    {
        clicked = false;
    }

    public void Ok()
    {
        if (clicked)
            return;

        clicked = true;
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.TowerUpgradeHelp, false);
        Time.timeScale = 1;

    }

    public void NeverShow()
    {
        if (clicked)
            return;

        clicked = true;
        UserData.SetInt(Keys.ShowTowerUpgradeHelp, 1);
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.TowerUpgradeHelp, false);
        Time.timeScale = 1;
    }

}
