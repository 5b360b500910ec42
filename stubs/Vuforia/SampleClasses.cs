// Stand-in for the Vuforia sample classes the game names but lacks: AndroidUnityPlayer, ImageTargetBehaviour, CylinderTargetBehaviour.
public class AndroidUnityPlayer
{
}

public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
{
}

public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
}
