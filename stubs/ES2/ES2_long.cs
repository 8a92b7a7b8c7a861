// Stand-in for Easy Save 2's ES2_long handler (the plug-in is not available here): registers the type long.
public sealed class ES2_long : ES2Type { public ES2_long() : base(typeof(long)) {} }
