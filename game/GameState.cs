/// <summary>
/// Holds the session state that AppController creates and exposes: training mode, defense type,
/// middle blocker count, difficulty, player position, simulation mode, purchase status and the
/// double-or-nothing score. The constructor starts with Defense training, a perimeter defense, one
/// middle blocker, Easy difficulty, Practice mode and a zero score. It also creates a purchase
/// status that is not yet purchased, while CurrentPlayerPosition stays at its enum default.
/// PlayerPositionPurchaseStatus pairs a position name with a purchased flag, and AppController
/// replaces or updates it from saved data.
/// </summary>
public class GameState
{
    TrainingMode _trainingMode;
    DefenseType _defenseType;
    int _noOfMiddleBlockers;
    DifficultyLevel _currentDifficultyLevel;
    PlayerPosition _currentPlayerPosition;
    SimulationMode _currentSimulationMode;

    PlayerPositionPurchaseStatus _playerPositionPurchaseStatus;

    int _doubleOrNothingModeScore;

    public GameState()    
    {        
        _trainingMode = TrainingMode.Defense;
        _defenseType = DefenseType.Perimeter;
        _noOfMiddleBlockers = 1;
        _currentDifficultyLevel = DifficultyLevel.Easy;

        _playerPositionPurchaseStatus = new PlayerPositionPurchaseStatus();

        _currentSimulationMode = SimulationMode.Practice;

        _doubleOrNothingModeScore = 0;
    }

    public TrainingMode TrainingMode { get { return _trainingMode; } set { _trainingMode = value; } } 
    public DefenseType DefenseType { get { return _defenseType; } set { _defenseType = value; } } 
    public int NoOfMiddleBlockers { get { return _noOfMiddleBlockers; } set { _noOfMiddleBlockers = value; } } 
    public DifficultyLevel CurrentDifficultyLevel { get { return _currentDifficultyLevel; } set { _currentDifficultyLevel = value; } } 
    public PlayerPosition CurrentPlayerPosition { get { return _currentPlayerPosition; } set { _currentPlayerPosition = value; } } 

    public PlayerPositionPurchaseStatus PlayerPositionPurchaseStatus { get { return _playerPositionPurchaseStatus; } set { _playerPositionPurchaseStatus = value; } }

    public SimulationMode CurrentSimulationMode { get { return _currentSimulationMode; } set { _currentSimulationMode = value; } }

    public int DoubleOrNothingModeScore { get { return _doubleOrNothingModeScore; } set { _doubleOrNothingModeScore = value; } }
}

public class PlayerPositionPurchaseStatus
{
    private string _playerPosition;
    private bool _isPurchased;

    public string PlayerPosition { get { return _playerPosition; } set { _playerPosition = value; } }
    public bool IsPurchased { get { return _isPurchased; } set { _isPurchased = value; } }
}
