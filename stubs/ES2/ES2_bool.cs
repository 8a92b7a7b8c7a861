// Stand-in for Easy Save 2's ES2_bool handler (the plug-in is not available here): registers the type bool.
public sealed class ES2_bool : ES2Type { public ES2_bool() : base(typeof(bool)) {} }
