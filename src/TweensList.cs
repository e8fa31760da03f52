/*
 * Wraps one menu's tweens in a serializable class so that a list can hold them as single elements.
 */
using System.Collections.Generic;

[System.Serializable]
public class TweensList {
	public List<UITweener> Tweens = new List<UITweener>();
}
