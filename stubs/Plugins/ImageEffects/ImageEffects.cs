// Stand-in for the camera image effects (Standard Assets FastBloom, DepthOfField34, DepthOfFieldScatter, Vignetting, AntialiasingAsPostEffect; Amplify Color's AmplifyColorEffect): behaviours switched on and off, nothing rendered.
using UnityEngine;

/// <summary>Bloom on the camera image; the scripts only switch it on and off.</summary>
public class FastBloom : MonoBehaviour
{
}

/// <summary>Depth of field (version 3.4) on the camera image; the scripts only switch it on and off.</summary>
public class DepthOfField34 : MonoBehaviour
{
}

/// <summary>Scatter depth of field on the camera image; the scripts only switch it on and off.</summary>
public class DepthOfFieldScatter : MonoBehaviour
{
}

/// <summary>Vignetting on the camera image; the scripts only switch it on and off.</summary>
public class Vignetting : MonoBehaviour
{
}

/// <summary>Post-effect antialiasing on the camera image; the scripts only switch it on and off.</summary>
public class AntialiasingAsPostEffect : MonoBehaviour
{
}

/// <summary>Amplify Color grading on the camera image; the scripts only switch it on and off.</summary>
public class AmplifyColorEffect : MonoBehaviour
{
}
