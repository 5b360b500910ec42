using UnityEngine;


/// <summary>
/// Implements a MaskOut Behaviour, and applies a material with an invisible alpha only channel
/// to the targeted object.
/// Changes made to this file could be overwritten when upgrading the QCAR SDK. 
/// </summary>
public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
	/// <summary>
	/// When the application starts if QCAR is initialized the behaviour then applies
	/// the mask out material to the material array of the Unity GameObject it is attached
	/// too
	/// </summary>
	void Start()
	{
		// Only in a QCAR-enabled run; otherwise the object keeps its own materials.
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{
			// Every slot gets the mask material, so no submesh keeps drawing its visible material.
			int numMatsNeeded = renderer.materials.Length;

			if (numMatsNeeded == 1)
			{
				renderer.sharedMaterial = maskMaterial;
			}
			else
			{
				Material[] mats = new Material[numMatsNeeded];

				for (int i = 0; i < numMatsNeeded; i++)
				{
					mats[i] = maskMaterial;
				}

	            renderer.sharedMaterials = mats;
			}
		}
	}
}
