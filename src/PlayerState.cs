/// <summary>
/// The player's four states; the tests expect the fly button to be off in Bike, Jumper and Mech.
/// </summary>
public enum PlayerState {
	Run,
	Bike,
	Jumper,
	Mech
}
