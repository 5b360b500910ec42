using UnityEngine;

/// <summary>
/// This class will ensure that the BackgroundPlane is rendered by the
/// correct camera. This is required when the Unity project uses more than
/// one camera.
/// </summary>
[RequireComponent(typeof(Camera))]
public class SetBGCameraLayerBehaviour : SetBGCameraLayerAbstractBehaviour
{
}
