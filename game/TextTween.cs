/*
 * Each frame, sets this object's TextMeshPro alpha to tweenA's current value and keeps the red,
 * green and blue channels unchanged.
 */
using TMPro;
using UnityEngine;

public class TextTween : MonoBehaviour
{
    public TweenAlpha tweenA;

    private TextMeshPro _textMesh;	
	void Start()
    {
        _textMesh = GetComponent<TextMeshPro>();
    }
	
	void Update()
    {
        transform.GetComponent<TextMeshPro>().color = new Color(_textMesh.color.r, _textMesh.color.g, _textMesh.color.b,
            tweenA.value);
    }
}
