/*
 * Holds enemy-side map state for a Unity component. enAIAction stores the map data and HQ index,
 * and playForEnAsAI reads that data, so playForEnAsAI throws if it runs before enAIAction.
 */
using UnityEngine;

public class MapOnDec : MonoBehaviour {
	private MapData mapDataStructList;
	private int playerLastIndex, enLastIndex, enBaseLevel;
	/// <summary>
	/// This default holds until enAIAction overwrites it.
	/// </summary>
	int enHQIndex = 17;

	void Start () {
		enBaseLevel = 7;
	}

	// to play as enemy
	void playForEnAsAI() {
		int tempSmartIndex = enBaseLevel;
		for( int i = 0 ; i < mapDataStructList._mapDetails.Length ; i++ ) {
			if( mapDataStructList._mapDetails[i].status == 2 && mapDataStructList._mapDetails[i].resourcePoint >= 2 ) {
			}
			Debug.Log("---> ");
		}
	}

	void enAIAction(MapData dataGet, int enHQ) {
		enHQIndex = enHQ;
		mapDataStructList = dataGet;
		int[] enAIDefenseBase = new int[3] { enHQIndex, 7, 11 }; // AI defence priority
	}
}
