/*
 * Hides or disables buy-currency UI when PlatformGuiConfig.EnableBuyCurrency is false, after first
 * moving an optional center object to a configured x. Start is public and guarded by _DidInit, so
 * its work runs once, whether Unity or another script calls it first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformButtonDisable : MonoBehaviour
{
    [SerializeField]
    bool _DisableButton;

    [SerializeField]
    bool _DisableImage;

    [SerializeField]
    bool _DisableGameobject;

    [SerializeField]
    Transform _CenterObject;

    [SerializeField]
    float _CenterX;

    bool _DidInit;

    public void Start()
    {
        if (_DidInit == true)
        {
            return;
        }
        _DidInit = true;

        if (PlatformGuiConfig.EnableBuyCurrency == false)
        {
            if(_CenterObject!=null)
            {
                _CenterObject.localPosition=new Vector3(_CenterX, _CenterObject.localPosition.y, _CenterObject.localPosition.z);
            }

            // Deactivating the whole GameObject takes precedence; the Image and Button flags apply
            // only when the object stays active.
            if (_DisableGameobject)
            {
                this.gameObject.SetActive(false);
            }
            else 
            {
                if (_DisableImage)
                {
                    this.gameObject.GetComponent<Image>().enabled=false;
                }
                if (_DisableButton)
                {
                    this.gameObject.GetComponent<Button>().enabled = false;
                }
            }
        }
    }

}
