// Stand-in for NGUI's UIAtlas: a named sprite atlas that sprites refer to (no texture: nothing is drawn).
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
