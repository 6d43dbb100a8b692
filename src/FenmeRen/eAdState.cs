/*
 * Lists four ad states: Idle, Loading, Loaded and Showing.
 */
namespace FenmeRen
{
	public enum eAdState
	{
		Idle,
		Loading,
		Loaded,
		Showing,
	}
}
