using UnityEngine;

/// <summary>
/// Implements a VirtualButtonBehaviour, which is used to add functionality to Unity game objects including
///  - Modify transform of an object
///  - Disable object's Components such as: MeshRenderer or Collider (Box, Mesh, or Sphere)  
///  - Allow object to track a single or multiple specific Virtual Buttons on a Vuforia ImageTarget using a VirtualButton ID
/// Changes made to this file could be overwritten when upgrading the QCAR SDK. 
/// </summary>
public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}
