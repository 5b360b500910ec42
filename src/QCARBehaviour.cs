/*
 * QCAR behaviour for a camera; its private constructor creates the Android Unity player.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
    #region PRIVATE_MEMBER_VARIABLES

    private QCARBehaviour() : base()       // the constructor needs to instantiate player
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();
    }

    #endregion // PRIVATE_MEMBER_VARIABLES
}
