using UnityEngine;

/// <summary>
/// Maps each abstract behaviour the tracking SDK requests to this project's concrete subclass.
/// Every method adds a new component of that subclass to the given GameObject and returns it typed
/// as the abstract base, so callers never depend on the concrete type.
/// </summary>
public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
{       
	#region IBehaviourComponentFactory_MEMBERS
	
	/// <summary>
	/// Converts a GameObject to be a maskout client and Vuforia capable
	/// </summary>
	public MaskOutAbstractBehaviour AddMaskOutBehaviour (GameObject gameObject)
	{       
        // The returned component is already attached, so its Awake has run before the caller gets
        // it.
        return gameObject.AddComponent <MaskOutBehaviour> ();
    }

	/// <summary>
	/// Converts a GameObject to be a virtual button client and Vuforia capable
	/// </summary>
	public VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour (GameObject gameObject)
	{
        return gameObject.AddComponent <VirtualButtonBehaviour> ();
    }

	/// <summary>
	/// Converts a GameObject to be a TurnOffBehaviour and Vuforia capable
	/// </summary>
	public TurnOffAbstractBehaviour AddTurnOffBehaviour (GameObject gameObject)
	{
        return gameObject.AddComponent <TurnOffBehaviour> ();
    }

	/// <summary>
	/// Converts a GameObject to be an ImageTarget client and Vuforia capable
	/// </summary>
	public ImageTargetAbstractBehaviour AddImageTargetBehaviour (GameObject gameObject)
	{
        return gameObject.AddComponent <ImageTargetBehaviour> ();
    }

	/// <summary>
	/// Converts a GameObject to be an MarkerBehaviour capable
	/// </summary>
	public MarkerAbstractBehaviour AddMarkerBehaviour (GameObject gameObject)
	{
        return gameObject.AddComponent <MarkerBehaviour> ();
    }

	/// <summary>
	/// Converts a GameObject to be a MultiTarget client and Vuforia capable
	/// </summary>
	public MultiTargetAbstractBehaviour AddMultiTargetBehaviour (GameObject gameObject)
	{
        return gameObject.AddComponent <MultiTargetBehaviour> ();
    }
	
	/// <summary>
	/// Converts a GameObject to be an CylinderTargetBehaviour capable
	/// </summary>
	public CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour (GameObject gameObject)
	{
		return gameObject.AddComponent <CylinderTargetBehaviour> ();
	}
	
	/// <summary>
	/// Converts a GameObject to be a WordClient and Vuforia capable
	/// </summary>
	public WordAbstractBehaviour AddWordBehaviour (GameObject gameObject)
	{
        return gameObject.AddComponent <WordBehaviour> ();
    }
	
	#endregion // IBehaviourComponentFactory_MEMBERS
}
