/*
 * Holds a button and its off and on sprites, set in the editor.
 */
using UnityEngine;

public class PromptButtonController : MonoBehaviour {

	public UIButton button;
	public UISprite OffSprite;
	public UISprite OnSprite;

}
