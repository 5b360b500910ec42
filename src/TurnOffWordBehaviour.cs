using UnityEngine;

/// <summary>
/// Implements a TurnOffWordBehaviour, which is used add the following functionality to Unity GameObjects.
///  - Disable a MeshRenderer somewhere in the scene hierarchy at runtime
/// </summary>
public class TurnOffWordBehaviour : MonoBehaviour
{
    #region UNITY_MONOBEHAVIOUR_METHODS
    
    /// <summary>
    /// When QCAR is enabled, removes the renderer and the child "Text" object
    /// </summary>
    void Awake()
	{
	    // Only do this if QCAR is Enabled
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Without QCAR enabled, both the renderer and the child stay.
            MeshRenderer rendererComponent = GetComponent<MeshRenderer>();

            Destroy(rendererComponent);

            // FindChild matches only a direct child named exactly "Text"; if none exists, only the
            // renderer is removed.
            Transform textTransform = transform.FindChild("Text");

            if(textTransform != null)
            {
                Destroy(textTransform.gameObject);
            }
        }
	}
	
	#endregion // UNITY_MONOBEHAVIOUR_METHODS
}
