using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes GameConst.Vision into the assigned Text once, on Start.
/// </summary>
public class VisionText : MonoBehaviour {

    public Text text;

	// Use this for initialization
	void Start () {
        text.text = GameConst.Vision;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
