// Stand-in for Easy Save 2's ES2_Material handler (the plug-in is not available here): registers the type Material.
using UnityEngine;

public sealed class ES2_Material : ES2Type { public ES2_Material() : base(typeof(Material)) {} }
