// Stand-in for Easy Save 2's ES2_BoneWeight handler (the plug-in is not available here): registers the type BoneWeight.
using UnityEngine;

public sealed class ES2_BoneWeight : ES2Type { public ES2_BoneWeight() : base(typeof(BoneWeight)) {} }
