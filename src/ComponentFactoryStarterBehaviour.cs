/*
 * Installs the Vuforia component factory as the shared instance in Awake.
 */
using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    void Awake()
    {
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory ();        
    }
}
