/*
 * Shows a first-person hand animation with its own camera. Start picks the male or female hand set
 * once from the avatar's gender and tints that hand's material with the avatar's skin color. Start
 * also records the camera's local pose as the default and adjusts field of view and pitch on
 * screens that are not 4:3. Show reparents the camera under this object and restores that default
 * pose before enabling the hand. The defensive-pass calls reparent the camera to the hand's
 * reference transform. Pause and Resume freeze and restart the animator through its speed.
 */
using UnityEngine;

public class HandViewController : MonoBehaviour {
	
	public Animator			MaleHandAnimator;
	public Animator			FemaleHandAnimator;
	public Material 		PlayerMaleHandMaterial;
	public Material 		PlayerFemaleHandMaterial;
	
	public GameObject 		HandViewCamera;
	public Transform		MaleHandCameraReferenceTransform;
	public Transform		FemaleHandCameraReferenceTransform;
	
	private Animator 		_currentHandAnimator;
	private Material 		_currentPlayerHandMaterial;
	private Transform 		_cameraReferenceTransform;
	
	private Vector3			_cameraDefaultPosition;
	private Quaternion		_cameraDefaultRotation;

	void Start () {
		
		Gender currentPlayerGender = AppController.GetSharedInstance().GameSettings.AvatarSettings.Gender;
		// Any gender other than Female falls back to the male set.
		if (currentPlayerGender == Gender.Female)
		{
			_currentHandAnimator = FemaleHandAnimator;
			_currentPlayerHandMaterial = PlayerFemaleHandMaterial;
			_cameraReferenceTransform = FemaleHandCameraReferenceTransform;
		}
		else
		{
			_currentHandAnimator = MaleHandAnimator;
			_currentPlayerHandMaterial = PlayerMaleHandMaterial;
			_cameraReferenceTransform = MaleHandCameraReferenceTransform;
		}
		
		SetHandColor();
		
		// Both hands and the camera start hidden, and Show reveals only the chosen hand.
		MaleHandAnimator.gameObject.SetActive(false);
		FemaleHandAnimator.gameObject.SetActive(false);
		HandViewCamera.SetActive(false);
		// Captured before the aspect correction below, which overwrites only the rotation default.
		_cameraDefaultPosition = HandViewCamera.transform.localPosition;
		_cameraDefaultRotation = HandViewCamera.transform.localRotation;

		float screenAspectRatio = (float)Screen.height/(float)Screen.width;
		if(!Mathf.Approximately(screenAspectRatio,0.75f))
		{
			float originalFOV = HandViewCamera.GetComponent<Camera>().fieldOfView;
			Vector3 originalRotation = HandViewCamera.transform.localEulerAngles;
			
			// For 1920x1080 the ratio is 0.5625, so a 60° field of view becomes 60×0.5625/0.75 =
			// 45° and a 10° pitch becomes 10×0.75/0.5625 ≈ 13.3°. Only the x angle changes.
			float correctedFOV = originalFOV*(screenAspectRatio/(0.75f));
			Vector3 correctedRotation = originalRotation;
			correctedRotation.x = originalRotation.x*(0.75f/screenAspectRatio);

			HandViewCamera.GetComponent<Camera >().fieldOfView = correctedFOV;
			HandViewCamera.transform.localRotation = Quaternion.Euler(correctedRotation);
			_cameraDefaultRotation = HandViewCamera.transform.localRotation;
		}
	}
	
	public void Show() {
		// The camera must be reparented back here because the defensive-pass methods leave it
		// under the hand reference transform.
		HandViewCamera.transform.parent = transform;
		HandViewCamera.transform.localScale = Vector3.one;
		HandViewCamera.transform.localPosition = _cameraDefaultPosition;
		HandViewCamera.transform.localRotation = _cameraDefaultRotation;
		// Both animator bools are cleared so no pass state carries over. Speed is restored in case
		// Pause left it at zero.
		_currentHandAnimator.SetBool("DefensivePass", false);
		_currentHandAnimator.SetBool("ReadyToDefensivePass", false);
		HandViewCamera.SetActive(true);
		_currentHandAnimator.gameObject.SetActive(true);
		_currentHandAnimator.speed = 1.0f;
	}
	
	public void Hide() {
		HandViewCamera.SetActive(false);
		_currentHandAnimator.gameObject.SetActive(false);
	}
	
	public void ReadyToDefensivePass() {
		// Attaches the camera to the hand reference with a small fixed offset along its local x,
		// so the view follows the hand.
		HandViewCamera.transform.parent = _cameraReferenceTransform;
		HandViewCamera.transform.localPosition = new Vector3(0.1f, 0, 0);
		_currentHandAnimator.SetBool("ReadyToDefensivePass", true);
	}
	
	public void DoDefensivePass() {
		HandViewCamera.transform.parent = _cameraReferenceTransform;
		HandViewCamera.transform.localPosition = new Vector3(0.1f, 0, 0);
		// The ready flag is cleared as the pass flag is set, so the animator is not left with both
		// set.
		_currentHandAnimator.SetBool("ReadyToDefensivePass", false);
		_currentHandAnimator.SetBool("DefensivePass", true);
	}
	
	public void Pause() {
		_currentHandAnimator.speed = 0.0f;
	}
	
	public void Resume() {
		_currentHandAnimator.speed = 1.0f;
	}
	
	public void LookAtDirecttion (Vector3 lookAtPosition) {
		// The target is flattened to this object's height, so the turn happens only around the
		// vertical axis.
		lookAtPosition.y = transform.position.y;
		transform.LookAt(lookAtPosition);
	}
	
	private void SetHandColor() {
		float skinColorValue = AppController.GetSharedInstance().GameSettings.AvatarSettings.SkinColor;
		Color color = PlayerShaderHelper.GetSkinColorForValue (skinColorValue);
		// Writes into the assigned material, so every renderer sharing it gets this skin color.
		// Shirt and short colors are forced to white.
		_currentPlayerHandMaterial.SetColor("_SkinColor", color);
		
		  _currentPlayerHandMaterial.SetColor("_shirtColor", Color.white);
        _currentPlayerHandMaterial.SetColor("_shortColor", Color.white);
    }
}
