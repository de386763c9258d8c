// Stand-ins of two asset-store packages: the camera filter (a component switched on and off, with no
// image effect) and CreativeSpore's tilemap types (types only: nothing calls a member).
using UnityEngine;

public class CameraFilterPack_Blend2Camera_Luminosity : MonoBehaviour { }

namespace CreativeSpore.SuperTilemapEditor
{
	public class Tilemap : MonoBehaviour { }

	public class TilemapChunk : MonoBehaviour { }
}
