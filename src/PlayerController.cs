/*
 * Plain player data that the menu reads: fly permission, coins, distance and the fly meter.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public bool canFly;
	public int CoinsCollected;
	public int distance;
	public UISlider flyMeter;
}
