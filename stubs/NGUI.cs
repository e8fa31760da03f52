// Stand-in for the NGUI widgets the game uses; a tween goes straight to its end.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
	public bool isEnabled=true;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UITweener : MonoBehaviour {
	public float delay;
	public float tweenFactor;

	public void PlayForward(){
		tweenFactor=1;
	}

	public void PlayReverse(){
		tweenFactor=0;
	}
}

public class TweenAlpha : UITweener {
}
