/*
 * Places a marker at the human player. It is hidden at start; Show moves it to the given position
 * at a fixed height of 0.1 and reveals it, and Hide conceals it.
 */
using UnityEngine;

public class HumanPlayerIndicatorController : MonoBehaviour {
	
	public Renderer ArrowRenderer;
	public GameObject PlayerIndicatorGameObject;
	
	// Use this for initialization
	void Start () {
		PlayerIndicatorGameObject.SetActive(false);
	}
	
	public void Show(Vector3 HumanPlayerPosition)
	{
		Vector3 customPosition = HumanPlayerPosition;
		customPosition.y = 0.1f;
		PlayerIndicatorGameObject.transform.position = customPosition;
		PlayerIndicatorGameObject.SetActive(true);
	}
	
	public void Hide()
	{
		PlayerIndicatorGameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
