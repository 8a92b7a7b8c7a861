// Stand-in for Easy Save 2's ES2_byte handler (the plug-in is not available here): registers the type byte.
public sealed class ES2_byte : ES2Type { public ES2_byte() : base(typeof(byte)) {} }
