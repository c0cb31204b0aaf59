/*
 * Exposes a UIScrollView field; its Start, Update and OnChange methods do nothing.
 */
using UnityEngine;

public class ScrollInputHelper : MonoBehaviour
{
    public UIScrollView _ScrollView;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void OnChange()
    {
    }
}
