/*
 * Keep-alive behaviour; needs a QCARBehaviour on the same GameObject.
 */
using UnityEngine;

[RequireComponent (typeof (QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
