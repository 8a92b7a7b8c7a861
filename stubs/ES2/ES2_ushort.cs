// Stand-in for Easy Save 2's ES2_ushort handler (the plug-in is not available here): registers the type ushort.
public sealed class ES2_ushort : ES2Type { public ES2_ushort() : base(typeof(ushort)) {} }
