/*
 * Palette button for one PropType: in Start it registers with EditorPropHandler and sends clicks
 * to SelectProp, and SetColor tints it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditorPropItemButton : MonoBehaviour {

	public int PropType;

	private Button button;

	void Start(){
		button = GetComponent<Button>();
		button.onClick.AddListener(() => {
			SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
			EditorPropHandler.instance.SelectProp(this);
		});
        EditorPropHandler.instance.PropButtons.Add(this);
	}

	public void SetColor(Color color) {
		button.image.color = color;
	}
}
