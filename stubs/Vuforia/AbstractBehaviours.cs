// Stand-in for the Vuforia (QCAR) abstract behaviours the game's behaviour classes derive from.
using UnityEngine;

/// <summary>
/// These behaviours are empty in this stub, unlike Vuforia's, which expose tracking and
/// configuration members.
/// </summary>
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour
{
}

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
    public Material maskMaterial;
}

public abstract class TurnOffAbstractBehaviour : MonoBehaviour
{
}

public abstract class ImageTargetAbstractBehaviour : MonoBehaviour
{
}

public abstract class CylinderTargetAbstractBehaviour : MonoBehaviour
{
}

public abstract class MarkerAbstractBehaviour : MonoBehaviour
{
}

public abstract class MultiTargetAbstractBehaviour : MonoBehaviour
{
}

public abstract class WordAbstractBehaviour : MonoBehaviour
{
}

public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour
{
}

public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour
{
}

public abstract class TextRecoAbstractBehaviour : MonoBehaviour
{
}

public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour
{
}

public abstract class WebCamAbstractBehaviour : MonoBehaviour
{
}
