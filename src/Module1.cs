/*
 * Builds a new string by XOR-ing every character of the text with an integer key.
 */
using System.Reflection;
using System.Text;

internal static class Module1
{
	public static T SERTTTT<T>(this T value)
	{
		return value;
	}

	public static string SERT(string text, int key)
	{
		// Callers from any other assembly get null instead.
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder x = new StringBuilder();
		foreach (char c in text)
		{
			x.Append((char)(c ^ key));
		}
		return x.ToString();
	}
}
