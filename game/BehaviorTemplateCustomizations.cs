/*
 * Holds string constants in four groups: feedback styles, delivery phases, response types, and the
 * field labels of a prompt item. Each value is a readable label with spaces and capitals, so any
 * string comparison against them must match exactly.
 */
using System;

public class FeedbackStyleKeys
{
    public const string HighlightAnswer = "Highlight Correct Answer";
    public const string AdditionalPopUp = "Additional Pop-up";
    public const string None = "None";
}

public class DeliveryPhaseKeys
{
    public const string Both = "Both";
    public const string Pre = "Pre";
    public const string Post = "Post";
}

public class ResponseTypeKeys
{
    public const string Mc = "MC";
    public const string Text = "Text";
    public const string Acknowledge = "Acknowledge";
}

/// <summary>
/// Each constant is a field label used as a key for one part of a prompt item.
/// </summary>
public class PromptItemKeys
{
    public const string index = "Prompt Index";
    public const string questionText = "Question Text";
    public const string responseType = "Response Type";
    public const string responseText = "Response Text";
    public const string feedbackStyle = "Feedback Style";
    public const string feedbackIs = "Feedback is";
    public const string deliveryPhase = "Delivery Phase";
    public const string positions = "Positions";
}
