// Stand-in for Easy Save 2's ES2_sbyte handler (the plug-in is not available here): registers the type sbyte.
public sealed class ES2_sbyte : ES2Type { public ES2_sbyte() : base(typeof(sbyte)) {} }
