/*
 * Plays a click sound, shows a video whose callback adds 100 diamonds, and sets RayCastClickSkip
 * on the InputHandler when one exists.
 */
using UnityEngine;

public class RewardVideoButton : MonoBehaviour {

	public void OnClick () {

        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        ChartboostHelper.instance.ShowVideoChartboost(() => { CurrenciesHandler.instance.Diamond += 100; });

        if (InputHandler.instance != null){
            InputHandler.instance.RayCastClickSkip = true;
        }
	}

}
