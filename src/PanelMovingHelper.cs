/*
 * At start, registers every PanelMovingData under this object, inactive ones included, and sets
 * the BuyBoost instance on the child named "BuyItem - Parent".
 */
using UnityEngine;

public class PanelMovingHelper : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        var datas = GetComponentsInChildren<PanelMovingData>(true);
        foreach (var data in datas)
        {
            data.SetReferance();
            if(data.name == "BuyItem - Parent")
            {
                data.GetComponent<BuyBoost>().SetInstance();
            }
        }
    }
}
