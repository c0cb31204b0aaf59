using System;
using System.Linq;

using UnityEngine;
using UnityEngine.Advertisements;

using Object = UnityEngine.Object;

public class AnalyticsController : MonoBehaviour
{
    
    [SerializeField] // insert in inspector
    private GoogleAnalyticsV4 _ga;


    private static AnalyticsController _instance = null;


    public static AnalyticsController instance
    {
        get { 
            return _instance ?? (_instance=new AnalyticsController());
        }
    }

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(this);

    }

    // Use this for initialization
    void Start()
    {
        _ga.StartSession();
    }

    /// <summary>
    /// Logs the difficulty level selected.
    /// </summary>
    /// <param name="difficulty">Difficulty.</param>
    public void OnDifficultyLevelSelected(DifficultyLevel difficulty)
    {
        _ga.LogEvent("special","difficulty_selected",difficulty.ToString(),0);


    }

    public void LogScreen(string screenName)
    {
        _ga.LogScreen(screenName);
    }

    /// <summary>
    /// Logs the simulation mode selected.
    /// </summary>
    /// <param name="mode">Mode.</param>
    public void OnSimulationModeSelected(SimulationMode mode)
    {

        if (mode == SimulationMode.Practice)
        {
            string strPromptsEnabled = PlayerPrefs.GetString("PromptsEnabled");

            _ga.LogEvent("special", "prompts", strPromptsEnabled == "ON" ? "prompts enabled" : "prompts disabled", 0);

        }

    }

    /// <summary>
    /// Logs the position selected.
    /// </summary>
    /// <param name="position">Position.</param>
    public void OnPositionSelected(PlayerPosition position)
    {
        
        _ga.LogEvent("special","position_selected",position.ToString(),0);
    }

    /// <summary>
    /// Logs the simulation distance.
    /// </summary>
    /// <param name="distance">Distance.</param>
    public void LogSimulationDistance(float distance)
    {

        Debug.Log("distance_optimal_and_player in centimeters " + Convert.ToInt64(distance*100));

        _ga.LogEvent("special", "distance_optimal_and_player", "in centimeters",Convert.ToInt64(distance*100)); 
    }

    /// <summary>
	/// Logs the distance spent.
	/// </summary>
	/// <param name="distance">Distance.</param>
    public void LogDistanceSpent(float distance)
    {
        Debug.Log("player passed the distance" + Convert.ToInt64(distance*100));
        _ga.LogEvent("special", "player_passed_the_distance", "in centimeters",Convert.ToInt64(distance*100)); 

    }

    /// <summary>
	/// Logs the no passes attempted and successful in a single run of the simulation.
	/// </summary>
	/// <param name="number">Number.</param>
	/// <param name="numberSuccessful">Number successful.</param>
    public void LogNoPassesAttempted(int number, int numberSuccessful)
    {
        Debug.Log("number_of_passes_attempted: " + number); 
        Debug.Log("number_of_passes_successful: " + numberSuccessful); 

        _ga.LogEvent("special","number_of_passes_attempted"," ",number);
        _ga.LogEvent("special","number_of_passes_successful"," ",numberSuccessful);
    }


    /// <summary>
	/// Logs the purchase info.
	/// </summary>
	/// <param name="transactionId">Transaction identifier.</param>
	/// <param name="revenue">Revenue.</param>
	/// <param name="name">Name.</param>
	/// <param name="price">Price.</param>
	/// <param name="locale">Locale.</param>
    public void LogPurchaseInfo(string transactionId, float revenue,string name,float price,string locale)
    {
        Debug.Log("LogPurchaseInfo");
        if (transactionId != null) Debug.Log("LogPurchaseInfo transactionId: " + transactionId); 
        Debug.Log("LogPurchaseInfo revenue: " + revenue); 
        if (name != null) Debug.Log("LogPurchaseInfo  name: " + name + " price: " + price + " locale: " + locale); 
        Debug.Log("LogPurchaseInfo price: " + price); 
        if (locale != null) Debug.Log("LogPurchaseInfo  locale: " + locale);

        Debug.Log("LogPurchaseInfo str78");


        string currentMarket = NativeCodeUtil.GetCurrentMarket();

        TransactionHitBuilder hb = new TransactionHitBuilder();
        hb.SetTransactionID(transactionId);
        hb.SetAffiliation(currentMarket);
        hb.SetRevenue(revenue);//total transaction value (including tax and shipping)
        hb.SetCurrencyCode(locale.Split('=').LastOrDefault());        
        _ga.LogTransaction(hb);

        ItemHitBuilder ib = new ItemHitBuilder();
        ib.SetTransactionID(transactionId);
        ib.SetPrice(price);//individual product prices
        ib.SetName(name);
        ib.SetCurrencyCode(locale.Split('=').LastOrDefault());
        _ga.LogItem(ib);

        Debug.Log("LogPurchaseInfo finished");
    }

    /// <summary>
    /// Logs the prompt acknowledge.
    /// </summary>
    /// <param name="responseTime">Response time.</param>
    public void LogPromptAcknowledge(int responseTime)
    {
        LogPromptShow(responseTime, true, false, false, 0);
    }
        

    /// <summary>
    /// Logs the prompt multiple.
    /// </summary>
    /// <param name="responseTime">Response time.</param>
    /// <param name="isCorrect">If set to <c>true</c> is correct.</param>
    public void LogPromptMultiple(int responseTime, bool isCorrect)
    {
        LogPromptShow(responseTime, false, true, isCorrect, 0);
    }

    /// <summary>
    /// Logs the prompt free response.
    /// </summary>
    /// <param name="responseTime">Response time.</param>
    /// <param name="numberOfCharactersEntered">Number of characters entered.</param>
    public void LogPromptFreeResponse(int responseTime, int numberOfCharactersEntered)
    {
        LogPromptShow(responseTime, false, false, false, numberOfCharactersEntered);
    }

    /// <summary>
    /// Logs the banner click.
    /// </summary>
    /// <param name="uid">Uid.</param>
    /// <param name="name">Name.</param>
    public void LogBannerClick(int uid,string name)
    {
        _ga.LogEvent("special","bannerClick",uid.ToString(),0);
    }



    /// <summary>
	/// Logs the prompt show.
	/// </summary>
	/// <param name="responseTime">Response time.</param>
	/// <param name="isAcknowledge">If set to <c>true</c> is acknowledge.</param>
	/// <param name="isMultipleChoice">If set to <c>true</c> is multiple choice.</param>
	/// <param name="isCorrect">If set to <c>true</c> is correct.</param>
	/// <param name="numberOfCharactersEntered">Number of characters entered.</param>
    public void LogPromptShow(int responseTime, bool isAcknowledge, bool isMultipleChoice, bool isCorrect,int numberOfCharactersEntered)
    {
      
        _ga.LogEvent("special", "prompts", "prompt displayed", 0);
     
        _ga.LogEvent("special","prompts", "response time in seconds",responseTime); 
      

		if(isMultipleChoice)
        {
            _ga.LogEvent("special","prompts", "multiple choice prompt answered",0);
            if (isCorrect)
            {
                _ga.LogEvent("special","prompts", "multiple choice prompt answered correctly",0);
            }
        }
		else if (isAcknowledge)
        {
            _ga.LogEvent("special", "prompts", "acknowledged prompt clicked",0);
        }

        if (numberOfCharactersEntered != 0) //Number of characters entered - Free Response only
        {
            _ga.LogEvent("special","prompts", "number of characters entered in free response",numberOfCharactersEntered); 

            _ga.LogEvent("special","prompts", "free_response_with_some_characters_entered",0);
        }
		if (numberOfCharactersEntered == 0 && !isAcknowledge && !isMultipleChoice)
        {      
            _ga.LogEvent("special", "prompts", "free_response_with_no_characters_entered",0);
        }
    }

   

  
}
