/*
 * Names the seven ad networks the controller can add adapters for.
 */
namespace FenmeRen
{
	public enum eMediator
	{
		AdMob,
		Fyber,
		MoPub,
		Amazon,
		Smaato,
		AdDuplex,
		PubCenter,
	}
}
