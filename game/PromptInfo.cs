/// <summary>
/// The outcome of one answered prompt: whether it was correct, and characters entered.
/// </summary>
public class PromptInfo {

    public bool isAnswerCorrect;
    public int charactersEntered;

	public PromptInfo(bool isAnswerCorrect, int charactersEntered) {
		this.isAnswerCorrect = isAnswerCorrect;
		this.charactersEntered = charactersEntered;
	}
}
