// Stand-in for Easy Save 2's ES2_Sprite handler (the plug-in is not available here): registers the type Sprite.
using UnityEngine;

public sealed class ES2_Sprite : ES2Type { public ES2_Sprite() : base(typeof(Sprite)) {} }
