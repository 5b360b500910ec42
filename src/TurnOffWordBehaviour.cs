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
            MeshRenderer wordBehaviourComponent = GetComponent<MeshRenderer>();

            Destroy(wordBehaviourComponent);

            // FindChild matches only a direct child named exactly "Text"; if none exists, only the
            // renderer is removed.
            Transform parentTransform = transform.FindChild("Text");

            if(parentTransform != null)
            {
                Destroy(parentTransform.gameObject);
            }
        }
	}
	
	#endregion // UNITY_MONOBEHAVIOUR_METHODS
}
