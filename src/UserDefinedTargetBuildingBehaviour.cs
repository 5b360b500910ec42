/*
 * Empty concrete subclass of the user-defined target building behaviour.
 */
using UnityEngine;


public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
{

}
