/*
 * Subclasses Prime31 AbstractManager without adding any members of its own.
 */
using UnityEngine;
using Prime31;

public class AdMobMediationManager : AbstractManager
{
}
