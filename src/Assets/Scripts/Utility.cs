/*
 * Formats seconds as minutes:seconds:hundredths, with negatives treated as zero; 75.5 gives
 * 01:15:50.
 */
using UnityEngine;

[System.Serializable]
public class Utility : MonoBehaviour {
	// minutes:seconds:hundredths, two digits each
	public string timeToStr(float seconds) {
		int hundredths = Mathf.FloorToInt(Mathf.Max(seconds, 0) * 100);
		return (hundredths / 6000).ToString("00") + ":" + (hundredths / 100 % 60).ToString("00") + ":" + (hundredths % 100).ToString("00");
	}
}
