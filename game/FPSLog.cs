/*
 * Shows a frame rate counter and two buttons that switch the shadows of SceneLight, which must be
 * assigned and carry a Light component.
 */
using UnityEngine;

public class FPSLog : MonoBehaviour {

    private float fps;
    private float _duration;
    private int _count;
    public GameObject SceneLight;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
        _duration += Time.deltaTime;

        // Frames counted over about one second become the rate: 60 updates in that window shows
        // 60.
        if(_duration >= 1.0f)
        {
            fps = _count;
            _duration = 0.0f;
            _count = 0;
        }

        _count++;

    }

    void OnGUI()
    {

        GUI.color = Color.white;

        GUI.Label(new Rect(Screen.width - 250, 40, 100, 100), "FPS = " + fps);

        if (GUI.Button(new Rect(Screen.width - 150, Screen.height/2 , 100, 50), "Enable Light"))
        {
            SceneLight.GetComponent<Light>().shadows = LightShadows.Hard;
        }

        if (GUI.Button(new Rect(Screen.width - 150, Screen.height / 2 + 100, 100, 50), "Disable Light"))
        {
            SceneLight.GetComponent<Light>().shadows = LightShadows.None;
        }
    }

}
