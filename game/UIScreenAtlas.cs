using UnityEngine;
using System.Collections.Generic;

	/** 
     * Creates a structure that contains the reference to the atlas used within 
        the UI Screen for tracking of memory of individual atlases for any given resolution. 
    **/
	public class UIScreenAtlas {

		private UIAtlas _referenceAtlas;
		/// <summary>
		/// Keyed by UIScreenResolution.ToString(), for example "iPad".
		/// </summary>
		private Dictionary<string, UIAtlas> _screenAtlasForResolution;

		public UIAtlas ReferenceAtlas {
			get {
				return _referenceAtlas;
			}

			set {
				_referenceAtlas = value;
			}
		}

		public Dictionary<string, UIAtlas> ScreenAtlasForResolution {
			get {
				return _screenAtlasForResolution;
			}

			set {
				_screenAtlasForResolution = value;
			}
		}
	}
