/*
 * Reads key=value lines once into a dictionary when the static Instance is built; GetTS looks
 * strings up, and NumberToLocalizedString swaps each ASCII digit for that index of the "digits"
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;

// The game's strings and digits, from Resources/localization.txt (key=value lines).
public class FPLocalization
{
	public static FPLocalization Instance = new FPLocalization();

	private Dictionary<string, string> strings = new Dictionary<string, string>();

	public FPLocalization()
	{
		foreach (string line in Resources.Load<TextAsset>("localization").text.Split('\n'))
		{
			int equals = line.IndexOf('=');
			if (equals > 0)
			{
				this.strings[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r');
			}
		}
	}

	public string GetTS(string key)
	{
		string text;
		return this.strings.TryGetValue(key, out text) ? text : key;
	}

	public string NumberToLocalizedString(string text)
	{
		string digits = this.GetTS("digits");
		char[] chars = text.ToCharArray();
		for (int i = 0; i < chars.Length; i++)
		{
			if (chars[i] >= '0' && chars[i] <= '9')
			{
				// '7' becomes digits[7], so that entry needs ten characters.
				chars[i] = digits[chars[i] - '0'];
			}
		}
		return new string(chars);
	}
}
