using UnityEngine;
using System.Collections;


public class HttpTextLoader : MonoBehaviour {
	// The key-value server's URL, set in the scene.
	public string url = "http://203.0.113.10/daemon.cgi?a=get&k=key1";

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(HttpGet(url));
	}

	// Update is called once per frame
	void Update () {

	}

	IEnumerator HttpGet(string url)
	{
		WWW www = new WWW(url);
		yield return StartCoroutine(CheckTimeOut(www, 5.0f));

		if (!www.isDone) {
			// CheckTimeOut has logged the timeout.
		} else if (www.error == null) {
			Debug.Log(www.text);
		} else {
			Debug.Log(www.error);
		}
		www.Dispose();
	}

	IEnumerator CheckTimeOut(WWW www, float timeout){
		float requestTime = Time.time;

		// Waits one frame per loop until the request finishes or timeout seconds pass; HttpGet
		// then disposes the request, which cancels one that timed out.
		while(!www.isDone){
			if (Time.time - requestTime < timeout){
				yield return null;
			}else{
				Debug.Log("TimeOut");//タイムアウト
				break;
			}
		}
		yield return null;
	}
}
