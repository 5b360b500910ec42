// Stand-in for the NGUI UIButton widget.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
