// Stand-in for Easy Save 2's ES2TypeManager (the plug-in is not available here): the table of type handlers that ES2Init fills.
using System;
using System.Collections.Generic;

public static class ES2TypeManager
{
	public static Dictionary<Type, ES2Type> types = new Dictionary<Type, ES2Type>();
}
