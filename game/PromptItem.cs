/*
 * Value struct for one prompt: an index, question and response strings, feedback, phase and
 * position strings, and a currentAvatarIsMen flag.
 */
using UnityEngine;

public struct PromptItem {
    public int index;
    public string questionText;
    public string responseType;
    public string responseText;
    public string feedbackStyle;
    public string feedbackIs;
    public string deliveryPhase;
    public string position;
	 public bool currentAvatarIsMen;
}
