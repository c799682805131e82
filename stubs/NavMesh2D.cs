// Stand-in for NavMesh2D, the third-party 2D navmesh asset that Enemy and EnemyAI call. No navmesh is
// baked here, so the floor is open and every path goes straight from start to end.
using System.Collections.Generic;
using UnityEngine;

public static class NavMesh2D {

    public static List<Vector2> GetPath(Vector2 start, Vector2 end) {
        return new List<Vector2> { start, end };
    }

    public static List<Vector2> GetSmoothedPath(Vector2 start, Vector2 end) {
        return GetPath(start, end);
    }
}
