// Stand-in for Easy Save 2's ES2Type (the plug-in is not available here): a type handler; it only names the type it handles.
using System;

public class ES2Type
{
	public Type type;

	public ES2Type(Type type)
	{
		this.type = type;
	}
}
