/*
 * Persists game state in PlayerPrefs under fixed string keys. Each Save method is paired with a
 * Load method that reads the same key with a default. Multi-value loads return int arrays whose
 * index order matches the Save parameters. SaveNewGame deletes the progress keys but keeps
 * settings, mission data and purchase flags, so later loads fall back to defaults such as 16000
 * money and mission id -1.
 */
using UnityEngine;

public class GameSaver : MonoBehaviour {

	public static void SaveCMissionId (int cMissionId){
		PlayerPrefs.SetInt ("cMissionId", cMissionId);
	}

	public static int LoadCMissionId (){
		// Returns -1 when no mission id has been saved.
		return PlayerPrefs.GetInt ("cMissionId", -1);
	}

	public static void SaveContinue (int c){
		PlayerPrefs.SetInt ("continueGame", c);
	}

	public static int LoadContinue (){
		// Returns 0 when the key is absent. SavePlayer sets it to 1 and SaveNewGame deletes it.
		return PlayerPrefs.GetInt ("continueGame", 0);
	}

	public static void SaveMission (int missionType, int missionMoney, int missionXp, int missionTime, int currentTime, int missionHealth, int dPointId){
		PlayerPrefs.SetInt ("missionType", missionType);
		PlayerPrefs.SetInt ("missionMoney", missionMoney);
		PlayerPrefs.SetInt ("missionXp", missionXp);
		PlayerPrefs.SetInt ("missionTime", missionTime);
		PlayerPrefs.SetInt ("currentTime", currentTime);
		PlayerPrefs.SetInt ("missionHealth", missionHealth);
		PlayerPrefs.SetInt ("dPoint", dPointId);
	}

	/// <summary>
	/// Index order is type, money, xp, time, current time, health, destination point. Only the last
	/// has an explicit default of -1; the others read 0 when absent.
	/// </summary>
	public static int[] LoadMission (){

		return ( new int[] {PlayerPrefs.GetInt("missionType"),
							PlayerPrefs.GetInt("missionMoney"),
							PlayerPrefs.GetInt("missionXp"),
							PlayerPrefs.GetInt("missionTime"),
							PlayerPrefs.GetInt("currentTime"),
				PlayerPrefs.GetInt("missionHealth"),
				PlayerPrefs.GetInt("dPoint", -1)});
	}

	public static void SavePlayer (int playerMoney, int playerXp, int playerCTruck){

		// Saving a player also marks a game as continuable.
		PlayerPrefs.SetInt ("continueGame", 1);
		PlayerPrefs.SetInt ("playerMoney", playerMoney);
		PlayerPrefs.SetInt ("playerXp", playerXp);
		PlayerPrefs.SetInt ("playerCTruck", playerCTruck);
	}

	public static void SavePlayerMoney (int playerMoney){

		PlayerPrefs.SetInt ("playerMoney", playerMoney);

	}

	public static int[] LoadPlayer (){

		// Index order is money (default 16000), xp (default 0), current truck (default 0).
		return (new int[]{PlayerPrefs.GetInt ("playerMoney", 16000),
			PlayerPrefs.GetInt ("playerXp", 0),
			PlayerPrefs.GetInt ("playerCTruck", 0)});
	}

	public static int LoadPlayerMoney (){

		return PlayerPrefs.GetInt ("playerMoney", 16000);

	}

	public static void SavePlayerPosition (Vector3 v3){
		
		PlayerPrefs.SetFloat ("pPositionX", v3.x);
		PlayerPrefs.SetFloat ("pPositionY", v3.y);
		PlayerPrefs.SetFloat ("pPositionZ", v3.z);
	}

	/// <summary>
	/// Adds 1 to the stored Y, so a saved height of 0 loads as 1.
	/// </summary>
	public static Vector3 LoadPlayerPosition(){
		
		return new Vector3(PlayerPrefs.GetFloat ("pPositionX"),
						   PlayerPrefs.GetFloat ("pPositionY") + 1,
						   PlayerPrefs.GetFloat ("pPositionZ"));
	}

	public static void SavePlayerRotation (Vector3 r){

		PlayerPrefs.SetFloat ("pRotationX", r.x);
		PlayerPrefs.SetFloat ("pRotationY", r.y);
		PlayerPrefs.SetFloat ("pRotationZ", r.z);
	}

	public static Vector3 LoadPlayerRotation(){

		return new Vector3(PlayerPrefs.GetFloat ("pRotationX"),
						   PlayerPrefs.GetFloat ("pRotationY"),
						   PlayerPrefs.GetFloat ("pRotationZ"));
	}

	public static void SavePTrucks (int pTruck0, int pTruck1, int pTruck2, int pTruck3, int pTruck4, int pTruck5){
		PlayerPrefs.SetInt ("pTruck0", pTruck0);
		PlayerPrefs.SetInt ("pTruck1", pTruck1);
		PlayerPrefs.SetInt ("pTruck2", pTruck2);
		PlayerPrefs.SetInt ("pTruck3", pTruck3);
		PlayerPrefs.SetInt ("pTruck4", pTruck4);
		PlayerPrefs.SetInt ("pTruck5", pTruck5);
	}

	public static int[] LoadPTrucks (){
		return new int[]{PlayerPrefs.GetInt ("pTruck0", 0),
						PlayerPrefs.GetInt ("pTruck1", 0),
						PlayerPrefs.GetInt ("pTruck2", 0),
						PlayerPrefs.GetInt ("pTruck3", 0),
						PlayerPrefs.GetInt ("pTruck4", 0),
						PlayerPrefs.GetInt ("pTruck5", 0)};
	}

	/// <summary>
	/// Truck indexes outside 0 to 5 are ignored and nothing is written.
	/// </summary>
	public static void SavePlayerFuel (int cTruck, int fuel){
		if (cTruck == 0)
			PlayerPrefs.SetInt ("pTruck0Fuel", fuel);
		if (cTruck == 1)
			PlayerPrefs.SetInt ("pTruck1Fuel", fuel);
		if (cTruck == 2)
			PlayerPrefs.SetInt ("pTruck2Fuel", fuel);
		if (cTruck == 3)
			PlayerPrefs.SetInt ("pTruck3Fuel", fuel);
		if (cTruck == 4)
			PlayerPrefs.SetInt ("pTruck4Fuel", fuel);
		if (cTruck == 5)
			PlayerPrefs.SetInt ("pTruck5Fuel", fuel);

	}

	/// <summary>
	/// Starts at 1000, so an index outside 0 to 5 returns 1000. Each known truck has its own
	/// default when no fuel is stored; for example, truck 2 returns 1500.
	/// </summary>
	public static int LoadPlayerFuel (int playerCTruck){
		int a = 1000;
		if (playerCTruck == 0) {
			a = PlayerPrefs.GetInt ("pTruck0Fuel", 1000);
		}
		if (playerCTruck == 1) {
			a = PlayerPrefs.GetInt ("pTruck1Fuel", 1250);
		}
		if (playerCTruck == 2) {
			a = PlayerPrefs.GetInt ("pTruck2Fuel", 1500);
		}
		if (playerCTruck == 3) {
			a = PlayerPrefs.GetInt ("pTruck3Fuel", 1750);
		}
		if (playerCTruck == 4) {
			a = PlayerPrefs.GetInt ("pTruck4Fuel", 2000);
		}
		if (playerCTruck == 5) {
			a = PlayerPrefs.GetInt ("pTruck5Fuel", 1000);
		}
		return a;
	}
	
	public static void SaveSettings(int cLanguage, int cControls, int cMusic){
		PlayerPrefs.SetInt ("cLanguage", cLanguage);
		PlayerPrefs.SetInt ("cControls", cControls);
		PlayerPrefs.SetInt ("cMusic", cMusic);
	}

	public static int[] LoadSettings(){
		// Index order is language (-1 when unset), controls (0), music volume step (10).
		return new int[] {PlayerPrefs.GetInt ("cLanguage", -1), PlayerPrefs.GetInt ("cControls", 0),PlayerPrefs.GetInt ("cMusic", 10) };


	}

	/// <summary>
	/// Deleting these keys rather than overwriting them lets each Load method fall back to its
	/// default.
	/// </summary>
	public static void SaveNewGame(){
		string[] keys = new string[]{"continueGame",
			"playerMoney",
			"playerXp",
			"playerCTruck",
			"cMissionId",
			"pTruck0",
			"pTruck1",
			"pTruck2",
			"pTruck3",
			"pTruck4",
			"pTruck5",
			"pTruck0Fuel",
			"pTruck1Fuel",
			"pTruck2Fuel",
			"pTruck3Fuel",
			"pTruck4Fuel",
			"pTruck5Fuel",

		};
		foreach (string a in keys) {
			PlayerPrefs.DeleteKey(a);
		}
	}

	public static void SaveNoAds(int a){
		PlayerPrefs.SetInt ("NoAds", 1);
	}

	public static int LoadNoAds(){
		return PlayerPrefs.GetInt ("NoAds", 0);
	}

	public static void SaveAllTrucks(int a){
		PlayerPrefs.SetInt ("allTrucks", 1);
	}

	public static int LoadAllTrucks(){
		return PlayerPrefs.GetInt ("allTrucks", 0);
	}
}
