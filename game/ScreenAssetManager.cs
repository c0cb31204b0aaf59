/*
 * Points UI screens at resolution-specific texture atlases and fonts, and unloads them again.
 * SceneNavigationEventArgs carries scene-change data. For each screen, reference atlas prefabs are
 * loaded from Resources. LoadAssetsForScreen links each reference atlas to a resolution atlas
 * prefab and gives that atlas's material a texture from Resources or from an asset bundle. It
 * caches prefabs and bundles in dictionaries. UnLoadAssetsForScreen clears the textures and
 * unloads the bundles again, and three shared asset sets are reference-counted so only their last
 * unload frees them. Awake must run before any other call, because it builds the dictionaries,
 * reads the device resolution and publishes the shared instance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Holds the source scene, the target scene and an untyped context for a scene change. The
/// properties are plain read/write with no checks and start at their default values.
/// </summary>
public class SceneNavigationEventArgs : EventArgs {
	
	private Scene _fromScene;
	private Scene _toScene;

	// Context can be anything from the UI controller that transitions to the new scene.
	// One typical use would be as in the case of the tutorial, where the context tells
	// the scene that follows where the tutorial left off.
	private object _context;

    public SceneNavigationEventArgs()
    {
    }

	public Scene FromScene {
		get {
			return _fromScene;
		}
		set {
			_fromScene = value;
		}
	}

	public Scene ToScene {
		get {
			return _toScene;
		}
		set {
			_toScene = value;
		}
	}

	public object Context {
		get {
			return _context;
		}
		set {
			_context = value;
		}
	}
}
	/**  Keeps track of all currently loaded UI elements and their required resolutions.
     *   Manages memory and alerts UI elements when their resolution becomes available.  
    **/
public class ScreenAssetManager  : MonoBehaviour {

		/// <summary>
		/// The version passed to the WWW cache for every bundle. A different value is not found by
		/// IsVersionCached, so each bundle is downloaded again.
		/// </summary>
		private const int _kBundleVersion = 1;

		private static ScreenAssetManager _sharedInstance;
		/// <summary>
		/// Maps each screen to atlas keys ("1", "2", …), and each key to a reference atlas and its
		/// per-resolution atlases.
		/// </summary>
		private Dictionary<UIScreen, Dictionary<string, UIScreenAtlas>> _screenAssetList;
		/// <summary>
		/// Maps open bundles by name, in the form "&lt;screen&gt;_&lt;resolution&gt;", so each one
		/// is opened once and can be unloaded later.
		/// </summary>
		private Dictionary<string, AssetBundle> _screenAssetBundleList;
		private IDictionary<string, string> _resourceCollection;
		/// <summary>
		/// This starting value is replaced in Awake by GetDeviceResolution.
		/// </summary>
		private UIScreenResolution _deviceResolution = UIScreenResolution.iPad;
		private int _noOfFonts = 1;

        /// <summary>
        /// Load counts for the shared asset sets. Other screens are not counted, so a single unload
        /// frees them.
        /// </summary>
        private int _commonAssetSet1ReferenceCount;
        private int _commonAssetSet2ReferenceCount;

        private int _bgExtentionReferenceCount;

        

        public static ScreenAssetManager  GetSharedInstance() {

			// Returns null until an instance has run Awake.
			return _sharedInstance;
		}

		void Start() {
		}

		void Update() {

		}

		void Awake() {
			DontDestroyOnLoad( this );
			                    
				_screenAssetList = new Dictionary<UIScreen, Dictionary<string, UIScreenAtlas>>();
				// The device resolution is read once, here, and reused for every later load and
				// unload.
				this._deviceResolution = GetDeviceResolution();
				_sharedInstance = this;
                _commonAssetSet1ReferenceCount = 0;
                _commonAssetSet2ReferenceCount = 0;
                _bgExtentionReferenceCount = 0;
                _screenAssetBundleList = new Dictionary<string, AssetBundle>();




            
	}

    
		// Indicates how many unique atlases need to be created for the given screen
		public IEnumerator LoadAssetsForScreen( UIScreen uiScreen, int numberOfAtlases = 1, bool useAssetBundle = false ) {

                  // This is a coroutine and must be started with StartCoroutine, because it yields
                  // while bundles download. Each load of a shared set raises its count by one and
                  // should be matched by one UnLoadAssetsForScreen call.
                  switch ( uiScreen ) {
                                           
                             case UIScreen.CommonAssetSet1:   _commonAssetSet1ReferenceCount++;
                                                              break;

                            case UIScreen.CommonAssetSet2:    _commonAssetSet2ReferenceCount++;
                                                              break;

                            case UIScreen.BgExtention    :    _bgExtentionReferenceCount++;
                                                              break;
                                       }

            Dictionary<string, UIScreenAtlas> screenAtlasList;
			// A screen's atlas map is created on its first load and kept afterwards, including
			// after an unload.
			if ( this._screenAssetList.ContainsKey( uiScreen ) ) {
				screenAtlasList = this._screenAssetList [ uiScreen ];
			} else {
				screenAtlasList = new Dictionary<string, UIScreenAtlas>();
				this._screenAssetList [ uiScreen ] = screenAtlasList;
			}


			for ( int i = 0; i < numberOfAtlases; i++ ) {
				// Keys are 1-based strings, so three atlases give "1", "2" and "3". Existing keys
				// are reused. Because the loop below walks every stored key, a later call with
				// fewer atlases still reloads all the keys created before.
				string atlasKey = ( i + 1 ).ToString( "0" );
				UIScreenAtlas screenAtlas;
				if ( screenAtlasList.ContainsKey( atlasKey ) ) {
					screenAtlas = screenAtlasList [ atlasKey ];
				} else {
					// The reference prefab name is the screen name plus "ReferenceAtlas" plus the
					// key, for example "<screen>ReferenceAtlas1".
					string referenceAtlasName = uiScreen.ToString() + "ReferenceAtlas" + atlasKey;
					GameObject referenceAtlasPrefab = (GameObject)Resources.Load ( referenceAtlasName, typeof( GameObject ) );
					UIAtlas referenceAtlas = (UIAtlas)referenceAtlasPrefab.GetComponent( typeof( UIAtlas ) );
					screenAtlas = new UIScreenAtlas();
					screenAtlas.ReferenceAtlas = referenceAtlas;
					screenAtlas.ScreenAtlasForResolution = new Dictionary<string, UIAtlas>();
					screenAtlasList [ atlasKey ] = screenAtlas;
				}
			}

			// For each atlas referenced by a UI screen, load the required texture for the device's resolution.
			foreach ( string atlasKey in screenAtlasList.Keys) {
				UIScreenResolution currentResolution = this._deviceResolution;
				// Apart from Splash and the two menu backgrounds, screens use only iPad or
				// iPadRetina art. iPadRetina stays as it is, iPhoneRetina6Plus maps up to
				// iPadRetina, and every other resolution maps to iPad. For example, a GalaxyS3
				// device loads "<screen>iPadAtlas1".
				if ( uiScreen != UIScreen.Splash && uiScreen != UIScreen.MenuSceneBgGreen && uiScreen != UIScreen.MenuSceneBgRed && (currentResolution != UIScreenResolution.iPadRetina) ) {
					if ( currentResolution == UIScreenResolution.iPhoneRetina6Plus ) {
						currentResolution = UIScreenResolution.iPadRetina;
					} else {
						currentResolution = UIScreenResolution.iPad;
					}
				}

				// The atlas prefab and its texture share this name, for example
				// "<screen>iPadAtlas1". The resolution key is the enum name, such as "iPad".
				string atlasName = uiScreen.ToString() + currentResolution + "Atlas" + atlasKey;
				string resolutionKey = currentResolution.ToString();
				UIScreenAtlas screenAtlas = screenAtlasList [ atlasKey ];
				UIAtlas atlasForCurrentResolution;

				// Prefab lookups are cached per resolution. The texture below is assigned again on
				// every call.
				if ( screenAtlas.ScreenAtlasForResolution.ContainsKey( resolutionKey ) ) {
					atlasForCurrentResolution = screenAtlas.ScreenAtlasForResolution [ resolutionKey ];
				} else {
					GameObject prefab = (GameObject)Resources.Load( atlasName, typeof( GameObject ) );
					Debug.Log ( atlasName);
					atlasForCurrentResolution = (UIAtlas)prefab.GetComponent( typeof( UIAtlas ) );
					screenAtlas.ScreenAtlasForResolution [ resolutionKey ] = atlasForCurrentResolution;
				}

				Texture screenAtlasMainTexture = null;

				// If the bundle is not cached for this version, a first request fills the cache
				// and is then disposed. A second request opens the bundle from the cache. Both
				// requests yield, so this coroutine can run over several frames.
				if ( useAssetBundle ) {
					string bundleName = uiScreen.ToString() + "_" + currentResolution;
					if (!_screenAssetBundleList.ContainsKey ( bundleName ) )
					{
						// GetAssetBundlePath returns an empty string, so the URL is just the
						// bundle name followed by ".unity3d".
						string bundleUrl = GetAssetBundlePath() + bundleName + ".unity3d";
	  			        if (!Caching.IsVersionCached(bundleUrl,_kBundleVersion))
					    {
					       using (WWW www = WWW.LoadFromCacheOrDownload(bundleUrl,_kBundleVersion))
					       {
						      yield return www;
 						      // A failed caching download is only logged. The second request below
 						      // still runs.
 						      if (www.error != null) 
						      {
							       Debug.LogError("Error while caching asset bundle");
						      }

					       }
					    }

					    using (WWW www = WWW.LoadFromCacheOrDownload(bundleUrl,_kBundleVersion))
					    {
						   yield return www;

						   // On error the bundle is not added, and the lookup that follows finds
						   // nothing, so the atlas gets no texture.
						   if (www.error == null) {
							       this._screenAssetBundleList.Add(bundleName, www.assetBundle);
						   }
						   else {
							Debug.LogError("Error while loading asset bundle");
						   }
					    }
				    }

				    AssetBundle bundle;
				    // A bundle opened on an earlier call is reused without touching the cache.
				    if (this._screenAssetBundleList.TryGetValue(bundleName, out bundle)) {
            			screenAtlasMainTexture = (Texture)bundle.LoadAsset(atlasName,typeof(Texture2D));
				    }
				} else {
					// Without bundles, the texture is loaded from Resources under the same name as
					// the atlas prefab.
					screenAtlasMainTexture  = (Texture)Resources.Load( atlasName, typeof( Texture2D ) );

				}


				// When neither source found a texture, this assigns null.
				atlasForCurrentResolution.spriteMaterial.mainTexture = screenAtlasMainTexture;

				screenAtlas.ReferenceAtlas.replacement = atlasForCurrentResolution;
			}
		}

        public void UnLoadAssetsForScreen( UIScreen uiScreen, bool useAssetBundle = false) {


                     switch ( uiScreen ) {
                                            
                             // A shared set is freed only when its count reaches zero. For
                             // example, after two loads the first unload returns early at count 1,
                             // and the second unload continues. A count that drops below zero is
                             // reset to 0.
                             case UIScreen.CommonAssetSet1:		_commonAssetSet1ReferenceCount--;
             
                                                                if (_commonAssetSet1ReferenceCount > 0 ) {
                                                                    return;
                                                                }
                                                                else
                                                                    _commonAssetSet1ReferenceCount = 0;

                            break;
                                        
                            case UIScreen.CommonAssetSet2:      _commonAssetSet2ReferenceCount--;
                                                                if (_commonAssetSet2ReferenceCount > 0 ) {
                                                                    return;
                                                                }
                                                                else
                                                                    _commonAssetSet2ReferenceCount = 0;
 
                            break;

                            case UIScreen.BgExtention:          _bgExtentionReferenceCount--;
                                                                if (_bgExtentionReferenceCount > 0 ) {
                                                                    return;
                                                                }
                                                                else
                                                                    _bgExtentionReferenceCount = 0;
 
                            break;
                                       }


			// A screen that was never loaded has no entry, so nothing is unloaded.
			if ( this._screenAssetList.ContainsKey( uiScreen ) ) {
				
				Dictionary<string, UIScreenAtlas> screenAtlasList = this._screenAssetList [ uiScreen ];
				foreach ( UIScreenAtlas screenAtlas in screenAtlasList.Values ) {
					foreach ( UIAtlas atlas in screenAtlas.ScreenAtlasForResolution.Values ) { 
						// The textures for every resolution are cleared, not only the current one.
						// Resources.UnloadAsset runs only in the non-bundle case, because bundle
						// textures are freed by unloading the bundle below.
						if ( atlas.spriteMaterial.mainTexture != null ) {
							if (!useAssetBundle)
							{
								Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);                            
							}
							atlas.spriteMaterial.mainTexture = null;
						}
					}
				}

				if ( useAssetBundle ) {

					// Identify the correct AssetBundle
					UIScreenResolution currentResolution = this._deviceResolution;
					// The same mapping as in loading, so the bundle name is the one loaded.
					if ( uiScreen != UIScreen.Splash && uiScreen != UIScreen.MenuSceneBgGreen && uiScreen != UIScreen.MenuSceneBgRed && (currentResolution != UIScreenResolution.iPadRetina) ) {
						if ( currentResolution == UIScreenResolution.iPhoneRetina6Plus ) {
							currentResolution = UIScreenResolution.iPadRetina;
						} else {
							currentResolution = UIScreenResolution.iPad;
						}
					}

					string bundleName = uiScreen.ToString() + "_" + currentResolution;

					// The bundle is removed from the map before Unload(true), which also destroys
					// the objects loaded from it, such as the atlas textures.
					if ( this._screenAssetBundleList.ContainsKey( bundleName ) ) {
						AssetBundle bundleToBeRemoved = this._screenAssetBundleList[bundleName];
						this._screenAssetBundleList.Remove(bundleName);
						bundleToBeRemoved.Unload(true);
					}

					bundleName = uiScreen.ToString() + "_" + currentResolution;

					if ( this._screenAssetBundleList.ContainsKey( bundleName ) ) {
						AssetBundle bundleToBeRemoved = this._screenAssetBundleList[bundleName];
						this._screenAssetBundleList.Remove(bundleName);
						bundleToBeRemoved.Unload(true);
					}
				}
			}
		}

		/// <summary>
		/// The loop casts 1 to _noOfFonts to ScreenFont. With _noOfFonts at 1, only the ScreenFont
		/// member with value 1 is loaded. Fonts use only iPad or iPadRetina art. Unlike screens,
		/// iPhoneRetina6Plus maps to iPad here.
		/// </summary>
		public void LoadAllFonts() {

			UIScreenResolution currentResolution = this._deviceResolution;
			if ( currentResolution != UIScreenResolution.iPadRetina ) {
				currentResolution = UIScreenResolution.iPad;
			}

			for ( int i = 1; i <= _noOfFonts; i++ ) {
				ScreenFont font = (ScreenFont)i;
				string refFontName = font.ToString() + "ReferenceFont";
				// Each font needs three assets: "<font>ReferenceFont", "<font>iPadFont" and the
				// texture "<font>iPadAtlas" (with iPadRetina in place of iPad where it applies).
				string fontName = font.ToString() + currentResolution + "Font";
				string atlasName = font.ToString() + currentResolution + "Atlas";

				GameObject refFontPrefab = (GameObject)Resources.Load ( refFontName, typeof( GameObject ) );
				UIFont refFont = (UIFont)refFontPrefab.GetComponent( typeof( UIFont ) );

                 GameObject fontPrefab = (GameObject)Resources.Load ( fontName, typeof( GameObject ) );
				UIFont realFont = (UIFont)fontPrefab.GetComponent( typeof( UIFont ) );

				realFont.material.mainTexture = (Texture)Resources.Load( atlasName, typeof( Texture2D ) );
				refFont.replacement = realFont;
			}
		}


		private UIScreenResolution GetDeviceResolution() {
			UIScreenResolution deviceResolution = UIScreenResolution.iPad;
			// The resolution is chosen by height alone, except at 640, where a width of 1136 picks
			// iPhoneRetina6. For example, 1536 gives iPadRetina and 1080 gives iPhoneRetina6Plus.
			// Any height not listed falls back to iPad.
			switch ( Screen.height ) {
			case 320:
				deviceResolution = UIScreenResolution.iPad;
				break;
			case 640:
				if (Screen.width == 1136)
				{
					deviceResolution = UIScreenResolution.iPhoneRetina6;
				}
				else
				{
					deviceResolution = UIScreenResolution.iPad;
				}
				break;
			case 750:
				deviceResolution = UIScreenResolution.iPhoneRetina6;
				break;
			case 1080:
				deviceResolution = UIScreenResolution.iPhoneRetina6Plus;
				break;
			case 768:
				deviceResolution = UIScreenResolution.iPad;
				break;
			case 1536:
				deviceResolution = UIScreenResolution.iPadRetina;
				break;
			case 800:
				deviceResolution = UIScreenResolution.GalaxyTab;
				break;
			case 1600:
				deviceResolution = UIScreenResolution.GalaxyTab;
				break;
			case 720:
				deviceResolution = UIScreenResolution.GalaxyS3;
				break;
			case 480:
				deviceResolution = UIScreenResolution.GalaxyS2;
				break;
			case 540:
				deviceResolution = UIScreenResolution.MotorolaRacer;
				break;
			default:
				deviceResolution = UIScreenResolution.iPad;
				break;
		}
		return deviceResolution;
	}

	// Used as a first pass to cache all asset bundles to file.
	public IEnumerator DownloadAssetBundles() {
		
		// These names use the raw device resolution without the mapping that LoadAssetsForScreen
		// applies. They also differ from its "<screen>_<resolution>" form by the "en_" prefix.
		string [] bundleList = { "en_MessageBox_" + this._deviceResolution.ToString(),
			"en_FreePlay_" + this._deviceResolution.ToString(),
			"en_Campaign_" + this._deviceResolution.ToString(),
			"en_BuyPowerUps_" + this._deviceResolution.ToString() };

		for ( int i = 0; i < bundleList.Length; ++i )
		{

			string bundleUrl = "file://" + Application.dataPath+"/AssetBundles/" + bundleList[i] + ".unity3d";
			if (!Caching.IsVersionCached(bundleUrl,_kBundleVersion))
			{
				// Download and store the AssetBundle
				using (WWW www = WWW.LoadFromCacheOrDownload(bundleUrl,_kBundleVersion))
				{
					yield return www;
					// A failed download is logged, and the loop moves on to the next bundle.
					if (www.error != null) 
					{
						Debug.LogError("Error while caching asset bundle");
					}
				}
			}
		}
	}

	private string GetAssetBundlePath() {
		return "";

	}

}
