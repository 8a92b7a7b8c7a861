// Stand-in for Easy Save 2's ES2_Enum handler (the plug-in is not available here): registers the type Enum.
using System;

public sealed class ES2_Enum : ES2Type { public ES2_Enum() : base(typeof(Enum)) {} }
