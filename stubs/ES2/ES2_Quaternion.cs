// Stand-in for Easy Save 2's ES2_Quaternion handler (the plug-in is not available here): registers the type Quaternion.
using UnityEngine;

public sealed class ES2_Quaternion : ES2Type { public ES2_Quaternion() : base(typeof(Quaternion)) {} }
