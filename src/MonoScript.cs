using UnityEngine;

/// <summary>
/// This component adds no behaviour, because both callbacks are empty.
/// </summary>
public class MonoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
