/*
 * Each frame, shows the first label while the attached button is pressed and the second otherwise,
 * so exactly one of the two is active.
 */
using UnityEngine;

public class PlayButtonController : MonoBehaviour
{
    [SerializeField]
    private GameObject _label1;
    [SerializeField]
    private GameObject _label2;

	void Update ()
    {
        if (GetComponent<UIButton> ().state == UIButtonColor.State.Pressed) {
            _label1.gameObject.SetActive (true);
            _label2.gameObject.SetActive (false);
        } else {
            _label1.gameObject.SetActive (false);
            _label2.gameObject.SetActive (true);
        }
	}
}
