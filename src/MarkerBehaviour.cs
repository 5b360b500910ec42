using UnityEngine;


/// <summary>
/// Changes made to this file could be overwritten when upgrading the QCAR SDK. 
/// Implements a MarkerBehaviour capable of extending the capabilities of the Unity Prefab's components
/// </summary>
public class MarkerBehaviour : MarkerAbstractBehaviour
{
}
