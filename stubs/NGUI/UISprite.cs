// Stand-in for the NGUI UISprite widget.
using UnityEngine;

public class UISprite : MonoBehaviour
{
}
