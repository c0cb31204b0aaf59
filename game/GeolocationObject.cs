/*
 * Finds the player's country code and keeps it in PlayerPrefs so later runs can read it.
 * GetGeolocation answers at once from an in-memory copy, then the stored value, then "US".
 * getGeographicalCoordinates starts an asynchronous lookup that reads the device location and
 * reverse-geocodes it through Google's geocoding service. The lookup writes only PlayerPrefs, so
 * once this instance has filled its cache, it keeps returning the cached value.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Globalization;

	public class GeolocationObject : MonoBehaviour 
    {
        string cashedLocation 	 = string.Empty;
        string defaultLocation   = "US";
        string playerPrefsKey    = "CashedCountry";
		
		string error			 = "no error";
		
        void Start() {
		
            Input.location.Start();
            DontDestroyOnLoad(this);
            // The static instance is set only in Start, so Instance() returns null before then.
            _instance = this;
        }

        private static GeolocationObject _instance = null;
		
        public static GeolocationObject Instance()
        {
            return _instance;
        }

        public string GetGeolocation()
        {
            string result = null;

            if (cashedLocation == string.Empty)
            {
                result = PlayerPrefs.GetString(playerPrefsKey);
                if (string.IsNullOrEmpty(result))
                    result = defaultLocation;
            }
            else
            {
                result = cashedLocation;
            }
            cashedLocation = result;
            return result;
        }

		/// <summary>
		/// Reports a USA build whatever the stored country is.
		/// </summary>
		public bool IsUsaBuild()
		{
			return true;
		}
		
        public void getGeographicalCoordinates()
        {
            if (Input.location.isEnabledByUser)
            {
                StartCoroutine(getGeographicalCoordinatesCoroutine());
            }
            else
            {
				error = "location.isEnabledByUser == false";
            }
        }

        private IEnumerator getGeographicalCoordinatesCoroutine()
        {
	        Input.location.Start();
    	    // Polls once a second for up to 20 seconds while the service initializes; a timeout or
    	    // a failure stops the service and records an error.
    	    int maximumWait = 20;
        	while (Input.location.status == LocationServiceStatus.Initializing && maximumWait > 0) {
	            yield return new WaitForSeconds(1);
    	        maximumWait--;
        	}

	        if (maximumWait < 1 || Input.location.status == LocationServiceStatus.Failed)
    	    {
				error = "error1";
            	Input.location.Stop();
	            yield break;	
        	}
		
	        float latitude = Input.location.lastData.latitude;
    	    float longitude = Input.location.lastData.longitude;
		
	        Input.location.Stop();

    	    // Coordinates use the invariant culture so the decimal separator is a dot, for example
    	    // 48.85 rather than 48,85 under some locales.
    	    WWW www = new WWW("https://maps.googleapis.com/maps/api/geocode/xml?latlng=" + latitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture) + "&sensor=true");
        	yield return www;

	        if (www.error != null)
    	    {
				error = "error2";
            	LogAgregator.Log("www.error: " + www.error);
            	yield break;
        	}

	        XmlDocument reverseGeocodeResult = new XmlDocument();
	        // With no resolver set, the parser fetches no external resources while loading the
	        // response.
	        reverseGeocodeResult.XmlResolver = null;
    	    reverseGeocodeResult.LoadXml(www.text);

        	if (reverseGeocodeResult.GetElementsByTagName("status").Item(0).ChildNodes.Item(0).Value != "OK")
            	yield break;

	        string countryCode = null;
    	    bool countryFound = false;
        	// Scans the first result's address_component nodes. Inside each one, short_name is
        	// remembered and a type of country sets the flag, so the loop stops at the first
        	// country component and saves that component's short name.
        	foreach (XmlNode eachAdressComponent in reverseGeocodeResult.GetElementsByTagName("result").Item(0).ChildNodes)
	        {
    	        if (eachAdressComponent.Name == "address_component")
        	    {
            	    foreach (XmlNode eachAddressAttribute in eachAdressComponent.ChildNodes)
	                {
    	                if (eachAddressAttribute.Name == "short_name")
        	                countryCode = eachAddressAttribute.FirstChild.Value;

            	        if (eachAddressAttribute.Name == "type" && eachAddressAttribute.FirstChild.Value == "country")
	                        countryFound = true;
    	            }

        	        if (countryFound) break;
            	}
	        }

    	    LogAgregator.Log("countryCode: " + countryCode);

	        if (countryFound && countryCode != null)
    	    {
				error = "no error result";
            	PlayerPrefs.SetString(playerPrefsKey, countryCode);
	        }
    	}
	}
