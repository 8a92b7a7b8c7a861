// Stand-in for Easy Save 2's ES2_Mesh handler (the plug-in is not available here): registers the type Mesh.
using UnityEngine;

public sealed class ES2_Mesh : ES2Type { public ES2_Mesh() : base(typeof(Mesh)) {} }
