/*
 * Holds LOG_TAG, a mutable static prefix that is prepended to log messages.
 */
using UnityEngine;

public class UnityConstants
{
	public static string LOG_TAG = "com.ratrodstudio.rradnetworkmediation >> ";
}
