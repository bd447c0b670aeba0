/*
 * Builds a sphere mesh: an icosahedron's twelve corners are placed on the unit sphere, each
 * triangle is split into four with shared, re-normalized edge midpoints, and chosen triangles are
 * raised outward with side walls. Every method appends to the shared m_Vertices list and refers to
 * vertices by index, so indices given out earlier stay valid. InitAsIcosohedron must run first on
 * an empty planet, because its face table assumes vertex indices 0 to 11.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Polygon
{
    public List<int> m_Vertices;

    public Polygon(int a, int b, int c) => m_Vertices = new List<int> { a, b, c };
}

public class PolySet : HashSet<Polygon> { }

public class Planet
{
    public List<Polygon> m_Polygons = new List<Polygon>();
    public List<Vector3> m_Vertices = new List<Vector3>();
    /// <summary>
    /// Positions serve as normals, which holds for points on the unit sphere; normalizing also
    /// covers extruded vertices that lie farther out. Both properties build a new array on every
    /// read.
    /// </summary>
    public Vector3[] m_Normals => m_Vertices.ConvertAll(v => v.normalized).ToArray();
    public Vector2[] m_UVs => m_Vertices.ConvertAll(v => (Vector2)v).ToArray();

    public void InitAsIcosohedron()
    {
        float t = (1 + MathF.Sqrt(5)) / 2;
        foreach (var v in new[] { new Vector3(-1, t, 0), new Vector3(1, t, 0), new Vector3(-1, -t, 0), new Vector3(1, -t, 0),
            new Vector3(0, -1, t), new Vector3(0, 1, t), new Vector3(0, -1, -t), new Vector3(0, 1, -t),
            new Vector3(t, 0, -1), new Vector3(t, 0, 1), new Vector3(-t, 0, -1), new Vector3(-t, 0, 1) })
            m_Vertices.Add(v.normalized);
        // Twenty triangles of three indices each, into the twelve vertices above.
        int[] faces = { 0, 11, 5, 0, 5, 1, 0, 1, 7, 0, 7, 10, 0, 10, 11, 1, 5, 9, 5, 11, 4, 11, 10, 2, 10, 7, 6, 7, 1, 8,
            3, 9, 4, 3, 4, 2, 3, 2, 6, 3, 6, 8, 3, 8, 9, 4, 9, 5, 2, 4, 11, 6, 2, 10, 8, 6, 7, 9, 8, 1 };
        for (int i = 0; i < faces.Length; i += 3)
            m_Polygons.Add(new Polygon(faces[i], faces[i + 1], faces[i + 2]));
    }

    public void Subdivide(int recursions)
    {
        // Keyed by the edge with the smaller index first, so the two triangles sharing an edge get
        // one midpoint vertex. The cache lasts across passes.
        var midpoints = new Dictionary<(int, int), int>();
        int Mid(int a, int b)
        {
            var edge = a < b ? (a, b) : (b, a);
            if (!midpoints.TryGetValue(edge, out int m))
            {
                midpoints[edge] = m = m_Vertices.Count;
                m_Vertices.Add((m_Vertices[a] + m_Vertices[b]).normalized);
            }
            return m;
        }
        // Each pass quadruples the triangle count (20, 80, 320). Zero or fewer recursions leave
        // the mesh unchanged.
        for (int r = 0; r < recursions; r++)
        {
            var polys = new List<Polygon>();
            foreach (var p in m_Polygons)
            {
                int a = p.m_Vertices[0], b = p.m_Vertices[1], c = p.m_Vertices[2];
                int ab = Mid(a, b), bc = Mid(b, c), ca = Mid(c, a);
                // Children list their corners in the parent's order, so winding is kept.
                polys.Add(new Polygon(a, ab, ca));
                polys.Add(new Polygon(b, bc, ab));
                polys.Add(new Polygon(c, ca, bc));
                polys.Add(new Polygon(ab, bc, ca));
            }
            m_Polygons = polys;
        }
    }

    public void Extrude(PolySet polys, float height)
    {
        // Edges are recorded before the next loop rewrites the triangles' indices, because
        // afterwards they would name lifted vertices.
        var edges = new List<(int, int)>();
        foreach (var p in polys)
            for (int i = 0; i < 3; i++)
                edges.Add((p.m_Vertices[i], p.m_Vertices[(i + 1) % 3]));
        var lifted = new Dictionary<int, int>();
        foreach (var p in polys)
            for (int i = 0; i < 3; i++)
            {
                int v = p.m_Vertices[i];
                if (!lifted.TryGetValue(v, out int n))
                {
                    lifted[v] = n = m_Vertices.Count;
                    // One lifted copy per vertex, shared by every selected triangle that uses it;
                    // a unit vertex with height 0.1 ends up at radius 1.1.
                    m_Vertices.Add(m_Vertices[v] + m_Vertices[v].normalized * height);
                }
                // Edits the Polygon objects in place, so lists that hold them see the raised cap;
                // the old vertices stay for unselected neighbours.
                p.m_Vertices[i] = n;
            }
        foreach (var (a, b) in edges)
            if (!edges.Contains((b, a)))
            {
                m_Polygons.Add(new Polygon(a, b, lifted[b]));
                m_Polygons.Add(new Polygon(a, lifted[b], lifted[a]));
            }
    }
}
