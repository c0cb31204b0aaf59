/*
 * Shows banner textures on a set of renderers and swaps them behind a short fade. Start gives each
 * slot a texture from the UID sequence kept by CasheManager. ChangeAd runs a coroutine that turns
 * every slot black, moves each slot to its next UID after 0.2 s, then turns them white again 0.2 s
 * later. The uids array is made in Start, so ChangeAd must not be called before Start has run.
 */
using UnityEngine;
using System.Collections;

public class AdController : MonoBehaviour {

	public Renderer[] AdSlots;
	int[] uids;
	public Texture2D[] AdBanners;
	public float AdRotateInterval = 2f;
	
	private BannerLocation location = BannerLocation.Arena;

	void Start () {

		uids = new int[AdSlots.Length ];
		for(int i = 0; i < AdSlots.Length; i++){
			// Passes 0 as the previous UID. CoChangeAd later passes the slot's current UID to step
			// on from it.
			uids[i] = CasheManager.Instance().GetNextUID(0, location, 1);
			AdSlots[i].material.mainTexture =  CasheManager.Instance().GetTextureByUID(uids[i]);
		}
	}

	public void ChangeAd(){
		
		StartCoroutine(CoChangeAd());
	}

	IEnumerator CoChangeAd(){
		
		for(int i = 0; i < AdSlots.Length; i++){
			AdSlots[i].material.color = Color.black;
		}
		
		// The pause lets the black tint show before the texture changes underneath it.
		yield return new WaitForSeconds(0.2f);

		for(int i = 0; i < AdSlots.Length; i++){
			uids[i] = CasheManager.Instance().GetNextUID(uids[i], location, 1);
			AdSlots[i].material.mainTexture =  CasheManager.Instance().GetTextureByUID(uids[i]);
		}
		
		yield return new WaitForSeconds(0.2f);
		
		for(int i = 0; i < AdSlots.Length; i++){
			AdSlots[i].material.color = Color.white;
		}
		
	}
	
	private int _startIndex = 0;
	
	/// <summary>
	/// Cycles through the AdBanners array instead of CasheManager. Each call moves the starting
	/// banner on by one and wraps it to 0 at the end of the array.
	/// </summary>
	IEnumerator _ChangeAd() {
		
		_startIndex++;
		
		if (_startIndex >= AdBanners.Length) {
			_startIndex = 0;
		}
		
		for(int i = 0; i < AdSlots.Length; i++){
			AdSlots[i].material.color = Color.black;
		}
		
		yield return new WaitForSeconds(0.2f);
		
		var index = _startIndex;
		
		// The index wraps per slot. For example, with 3 banners, 4 slots and _startIndex 2, the
		// slots get banners 2, 0, 1, 2.
		for(int i = 0; i < AdSlots.Length; i++){
			if (index >= AdBanners.Length) {
				index = 0;
			}
			AdSlots[i].material.mainTexture = AdBanners[index];
			index++;
		}
		
		yield return new WaitForSeconds(0.2f);
		
		for(int i = 0; i < AdSlots.Length; i++){
			AdSlots[i].material.color = Color.white;
		}
		
	}
}
