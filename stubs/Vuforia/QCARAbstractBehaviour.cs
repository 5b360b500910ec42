// Stand-in for the Vuforia (QCAR) AR camera behaviour; it tracks nothing.
using UnityEngine;

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
    protected AndroidUnityPlayer mAndroidUnityPlayer;

    // As the SDK does for a loaded data set: one image target, given its behaviour by the factory.
    protected void Start()
    {
        GameObject imageTarget = new GameObject("ImageTarget");
        if (BehaviourComponentFactory.Instance != null)
        {
            BehaviourComponentFactory.Instance.AddImageTargetBehaviour(imageTarget);
        }
    }
}
