/*
 * Tags a panel with its PanelType so it can register itself with PanelsController. SetReferance,
 * called at startup by PanelMovingHelper, starts an optional PlatformButtonDisable first,
 * registers the panel object under its type and then centres it at its local origin.
 * FinishEntering forwards to any OnFinishEntering subscribers.
 */
using UnityEngine;
using System;

public class PanelMovingData : MonoBehaviour
{
    [SerializeField]
    private PanelType MyType;
    public Transform[] objs;
    [SerializeField]
    private PlatformButtonDisable _PlatformButtonDisable;

    public void SetReferance()
    {
        if (_PlatformButtonDisable != null)
        {
            // Start is called directly: Unity does not run Start on an inactive object, and the
            // helper also reaches inactive panels.
            _PlatformButtonDisable.Start();
        }

        PanelsController.instance.SetPanelReferance(this.gameObject, MyType);
        transform.localPosition = Vector3.zero;
    }


    public event Action OnFinishEntering;
    public void FinishEntering()
    {
        if(OnFinishEntering != null)
        {
            OnFinishEntering.Invoke();
        }    
    }

    public enum PanelType
    {
        InGameNoLife,
        InGameGameWon,
        InGameGameLost,
        InGameBuyItem,
        InGameGameMenu,
        InGameConfirmExit,
        DiamondShop,
        MenuShop,
        MenuLevelSelection,
        MenuPlasmaShop,
        MenuCannonShop,
        MenuTeslaShop,
        MenuSolidersShop,
        MenuHerosShop,
        MenuTrainHeroes,
        CustomLevelMenu,
        RateEditorMap,
        EndlessModeMenu,
        SinglePlayerModePanel,
        MultiplayerGameOver,
        OnlinePanel,
        WikiPanel,
        WikiItem,
        SoundMenu,
    TowerUpgradeHelp,
}
}
