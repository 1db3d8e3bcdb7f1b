// Working replacement for the UnityScript/Boo runtime library (not Unity's code): UnityScript's global functions.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		// Like JavaScript's parseInt: optional sign and the leading digits; 0 when there are none.
		public static int parseInt(string value)
		{
			if (value == null)
			{
				return 0;
			}
			string s = value.Trim();
			int i = 0;
			bool negative = false;
			if (i < s.Length && (s[i] == '-' || s[i] == '+'))
			{
				negative = s[i] == '-';
				i++;
			}
			long result = 0;
			for (; i < s.Length && s[i] >= '0' && s[i] <= '9' && result <= int.MaxValue; i++)
			{
				result = result * 10 + (s[i] - '0');
			}
			return (int)(negative ? -result : result);
		}
	}
}
