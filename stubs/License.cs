// Stand-in for the product's licence check, which can't be had here. No key is made for it: it
// refuses every key, so the program stays unregistered and its trial check stays in force.
namespace AlarmClock
{
	public static class License
	{
		public static bool CheckLicenseKey(string key)
		{
			return false;
		}
	}
}
