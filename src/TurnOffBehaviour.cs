using UnityEngine;

/// <summary>
/// Implements a TurnOffBehaviour, which is used add the following functionality to Unity GameObjects.
///  - Disable a MeshRenderer somewhere in the scene hierarchy at runtime
/// Changes made to this file could be overwritten when upgrading the QCAR SDK.
/// </summary>
public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
	#region UNITY_MONOBEHAVIOUR_METHODS
    
    /// <summary>
    /// When the system starts if the QCAR is enabled then we need to remove the object's renderer
    /// and mesh filter so that it is not drawn.
    /// </summary>
	void Awake()
	{
	    // Only do this if QCAR is Enabled
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Both renderer and filter are removed so nothing draws; without QCAR enabled the mesh
            // stays visible.
            MeshRenderer rendererComponent = gameObject.GetComponent<MeshRenderer>();

            // Destroy takes effect at the end of the frame, not immediately.
            Destroy(rendererComponent);

            MeshFilter meshFilterComponent = gameObject.GetComponent<MeshFilter>();

            Destroy(meshFilterComponent);
        }
	}
	
	#endregion // UNITY_MONOBEHAVIOUR_METHODS
}
