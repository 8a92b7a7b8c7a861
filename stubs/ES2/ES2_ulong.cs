// Stand-in for Easy Save 2's ES2_ulong handler (the plug-in is not available here): registers the type ulong.
public sealed class ES2_ulong : ES2Type { public ES2_ulong() : base(typeof(ulong)) {} }
