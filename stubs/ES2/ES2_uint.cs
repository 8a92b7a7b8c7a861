// Stand-in for Easy Save 2's ES2_uint handler (the plug-in is not available here): registers the type uint.
public sealed class ES2_uint : ES2Type { public ES2_uint() : base(typeof(uint)) {} }
