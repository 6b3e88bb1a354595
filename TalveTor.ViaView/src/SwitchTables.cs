/*
 * Holds two static string-to-int maps shared across the assembly; each is null until some code
 * assigns it.
 */
using System.Collections.Generic;

internal class SwitchTables
{
	internal static Dictionary<string, int> firstSwitchMap;

	internal static Dictionary<string, int> secondSwitchMap;
}
