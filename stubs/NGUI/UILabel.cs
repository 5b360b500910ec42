// Stand-in for the NGUI UILabel widget.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}
