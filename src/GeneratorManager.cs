/*
 * Gives the rest of the game the last instance to wake, through a static field, along with the
 * player's state and an audio object.
 */
using UnityEngine;

public class GeneratorManager : MonoBehaviour {
	public static GeneratorManager instance;
	public PlayerState playerCurrentState;
	public GameObject AudioSource;

	void Awake(){
		instance=this;
	}
}
