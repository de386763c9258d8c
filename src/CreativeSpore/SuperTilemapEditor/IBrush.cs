/*
 * Contract for a tilemap brush: tiles travel as uint tile data, painted or erased at chunk-local
 * grid cells and refreshed at tilemap grid cells. It also reports animation state, an animation UV
 * rect and per-cell subtiles.
 */
using UnityEngine;
using CreativeSpore.SuperTilemapEditor;

namespace CreativeSpore.SuperTilemapEditor
{
    public interface IBrush
    {
        uint PreviewTileData();
        uint OnPaint(TilemapChunk chunk, int chunkGx, int chunkGy, uint tileData);
        void OnErase(TilemapChunk chunk, int chunkGx, int chunkGy, uint tileData);
        uint Refresh(Tilemap tilemap, int gridX, int gridY, uint tileData);

        bool IsAnimated();
        Rect GetAnimUV();
        uint GetAnimTileData();
        uint[] GetSubtiles( Tilemap tilemap, int gridX, int gridY, uint tileData );
    }
}
