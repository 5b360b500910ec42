using UnityEngine;

/// <summary>
/// Implements a WordBehaviour, which is used to modify a GameObject can be replicated at
/// run-time if the label this Behaviour listens too is found.
/// Changes made to this file could be overwritten when upgrading the QCAR SDK. 
/// </summary>
public class WordBehaviour : WordAbstractBehaviour
{

}
