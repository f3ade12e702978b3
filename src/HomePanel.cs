using UnityEngine;

public class HomePanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // With vSync off, the frame rate is no longer tied to the display refresh.
        QualitySettings.vSyncCount = 0;
    }
	
	// Update is called once per frame
	void Update () {



    }
}
