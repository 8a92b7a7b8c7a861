// Stand-in for Easy Save 2's ES2_Texture2D handler (the plug-in is not available here): registers the type Texture2D.
using UnityEngine;

public sealed class ES2_Texture2D : ES2Type { public ES2_Texture2D() : base(typeof(Texture2D)) {} }
