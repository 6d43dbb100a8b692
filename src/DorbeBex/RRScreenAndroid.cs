/*
 * Declares that Android builds allow the screen to be resized.
 */
namespace DorbeBex
{
	public class RRScreenAndroid : RRScreen 
	{
		public override bool CanScreenResize 
		{
			get{ return true; }
		}
	}
}
