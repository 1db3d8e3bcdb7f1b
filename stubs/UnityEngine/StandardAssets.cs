// Plain stand-ins for the Standard Assets components the game names (image effects and water):
// components with nothing to render, so that enabling and disabling them is plain state.
using UnityEngine;

public class MotionBlur : MonoBehaviour { }

public class GlowThresholdEffect : MonoBehaviour { }

public class Water : MonoBehaviour { }
