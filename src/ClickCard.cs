using UnityEngine;

/// <summary>
/// カードのクリック処理
/// </summary>
public class ClickCard : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
