// Stand-in for the NGUI UIProgressBar widget.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    float mValue;

    // As NGUI's bar, the value is kept within 0..1.
    public float value
    {
        get { return mValue; }
        set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }
}
