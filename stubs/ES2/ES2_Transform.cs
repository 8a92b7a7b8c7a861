// Stand-in for Easy Save 2's ES2_Transform handler (the plug-in is not available here): registers the type Transform.
using UnityEngine;

public sealed class ES2_Transform : ES2Type { public ES2_Transform() : base(typeof(Transform)) {} }
