/*
 * Shared option enums for parameter kinds, collider dimension, tile collider shape and 2D collider
 * component kind.
 */
using System;

namespace CreativeSpore.SuperTilemapEditor
{
    public enum eParameterType
    {
        None,
        Bool,
        Int,
        Float,
        Object
    }

    public enum eColliderType
    {
        None,
        _2D,
        _3D,
    }

    /// <summary>
    /// Autotiling modes are single bits, so they combine: Self | Group gives 0x05, and testing a
    /// bit checks one mode.
    /// </summary>
    [Flags]
    public enum eAutotilingMode
    {
        Self = 0x01,
        Other = 0x02,
        Group = 0x04
    }

    public enum eTileCollider
    {
        None,
        Full,
        Polygon,
    }

    public enum e2DColliderType
    {
        EdgeCollider2D,
        PolygonCollider2D,
    }
}
