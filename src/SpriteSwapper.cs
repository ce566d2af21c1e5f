using UnityEngine;

public class SpriteSwapper : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Sprite[] sps = Resources.LoadAll<Sprite>("trumpCards");
		Debug.Log (sps.Length);
		GameObject obj = GameObject.Find("SP");
		// Index 10 requires the sheet to hold at least eleven sprites, and an object named SP must
		// exist.
		obj.GetComponent<SpriteRenderer>().sprite = sps[10];
	}

	// Update is called once per frame
	void Update () {
		
	}
}
