/*
 * An empty MonoBehaviour component that declares no fields, methods or event handlers.
 */
using UnityEngine;

public class AdMobMediationEventListener : MonoBehaviour {

}
