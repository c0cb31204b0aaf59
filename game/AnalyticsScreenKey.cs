/// <summary>
/// Groups the fixed string identifiers for pages, prompts and game modes into one class. Because
/// they are const fields, each value is compiled into every place that uses it. Changing a value
/// therefore changes the identifier that code sends from then on. Two keys that share a value
/// cannot be told apart.
/// </summary>
public class AnalyticsScreenKey
{

    public const string mainMenu = "main_menu_page";
    public const string settingsGeneral = "settings_general_page";
    public const string settingsAvatar = "settings_avatar_page";
    public const string settingsCourt = "settings_court_page";
    public const string settingsTeam = "settings_team_page";


    public const string helpPage = "help_page";
    public const string simulationDetails = "simulation_details_page";
    public const string difficultyLevel = "difficulty_level_page";

    public const string positionSelect = "select_position_page";


    public const string simulationModeSelect = "simulation_mode_selection_page";
    public const string gameplayPage = "gameplay_page";
    public const string promptText = "prompt_text_page";
    public const string promptMC = "prompt_MC_page";
    public const string promptFeedback = "prompt_feedback_page";

    public const string promptAcknowledge = "prompt_acknowledge";
    public const string simulationFeedback = "simulation_feedback_page";
    public const string pause = "pause_page";

    public const string practice = "practice_mode";
    public const string bestOfTen = "best_out_of_10_mode";
    public const string doubleOrNothing = "double_or_nothing_mode";
    public const string challenge = "challenge_mode";
        
       
}
