using UnityEngine;


/// <summary>
/// Implements a Multi Target Behaviour, used to track multiple Image Targets with known
/// positions/targets/orientation using the Multi Target feature 
/// Changes made to this file could be overwritten when upgrading the QCAR SDK. 
/// </summary>
public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{
}
