/*
 * Keeps an achievement popup fully visible for three seconds, fades it over two seconds, then
 * destroys it.
 */
using UnityEngine;
using System;

[Serializable]
public class NewAchievement : MonoBehaviour {
	public UIWidget thisWidget;
	
	private float elapsed;
	private int fadeState;

	public virtual void Awake () {
		elapsed = 0;
	}
	
	public virtual void Update () {
		switch(fadeState) {
			case 0:
				if(elapsed < 3)
					elapsed += Time.deltaTime;
				else {
					elapsed = 0;
					fadeState = 1;
				}
				break;
			case 1:
				if(thisWidget.alpha > 0) {
					elapsed += Time.deltaTime;
					// Alpha reaches 0 after two seconds of fading. For example, elapsed 1 gives
					// 0.5.
					thisWidget.alpha = 1 - elapsed / 2;
				}else
					fadeState = 2;
				break;
			case 2:
				Destroy(gameObject);
				break;
		}
	}
}
