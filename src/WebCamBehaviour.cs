using UnityEngine;

/// <summary>
/// Implements a WebCamBehaviour that allows  the GameObject to display the web cam feed to the Device it is being run on.
/// Changes made to this file could be overwritten when upgrading the QCAR SDK. 
/// </summary>
[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{
}
