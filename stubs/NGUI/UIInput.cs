// Stand-in for the NGUI UIInput widget.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public string value;
}
