// Stand-in for Easy Save 2's ES2_AudioClip handler (the plug-in is not available here): registers the type AudioClip.
using UnityEngine;

public sealed class ES2_AudioClip : ES2Type { public ES2_AudioClip() : base(typeof(AudioClip)) {} }
