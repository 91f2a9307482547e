/*
 * On Awake, zeroes the RectTransform offsets so its edges sit exactly on its anchors.
 */
using UnityEngine;

public class UIWindowCentered : MonoBehaviour
{
    private RectTransform _window;

    private void Awake()
    {
        _window = GetComponent<RectTransform>();
        _window.offsetMin = Vector2.zero;
        _window.offsetMax = Vector2.zero;
    }
}
