using UnityEngine;

/// <summary>
/// Word recognition behavior.
/// </summary>
public class TextRecoBehaviour : TextRecoAbstractBehaviour
{
}
