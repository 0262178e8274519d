/*
 * Each frame maps _healthVal to fill and rotation, so 0.25 gives quarter fill and -90 degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class CirclehealthBar : MonoBehaviour
{
    public RectTransform _circle;
    public Image _bar;
    public float _healthVal = 1f;
    private void Update()
    {
        _bar.fillAmount = _healthVal;
        _circle.localEulerAngles = new Vector3(0f, 0f, -(_healthVal * 360));
    }
}
