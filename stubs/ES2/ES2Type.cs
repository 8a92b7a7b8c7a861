// Stand-in for Easy Save 2's ES2Type (the plug-in is not available here): a type handler the game registers; ES2 here saves every type by itself, so the handler keeps nothing.
using System;

public class ES2Type
{
	public ES2Type(Type type)
	{
	}
}
