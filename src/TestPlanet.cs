using System.Collections.Generic;
using UnityEngine;

public class TestPlanet : MonoBehaviour
{
    Planet planet;

    void Start()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;

        // Create a new icosohedron using the Planet class.
        planet = new Planet();
        planet.InitAsIcosohedron();
        planet.Subdivide(3);

        //Create polygon set 1
        var polySet1 = new PolySet();
        // Indices 59-61 and 550-552 must exist after three subdivisions.
        polySet1.Add(planet.m_Polygons[59]);
        polySet1.Add(planet.m_Polygons[60]);
        polySet1.Add(planet.m_Polygons[61]);

        //Extrude set one
        planet.Extrude(polySet1,.05f);

        //Create polygon set 2
        var polySet2 = new PolySet();
        polySet2.Add(planet.m_Polygons[550]);
        polySet2.Add(planet.m_Polygons[551]);
        polySet2.Add(planet.m_Polygons[552]);

        //Extrude second set
        planet.Extrude(polySet2,.05f);

        // Convert the planet to a mesh to display on the mesh filter.
        mesh.vertices = planet.m_Vertices.ToArray();

        // Vertices are set before triangles so indices can be checked against them; each polygon's
        // vertex list is appended as is, so the total must be a multiple of three.
        List<int> triangles = new List<int>();
        for (int i = 0; i < planet.m_Polygons.Count; i++)
        {
            for (int j = 0; j < planet.m_Polygons[i].m_Vertices.Count; j++)
            {
                triangles.Add(planet.m_Polygons[i].m_Vertices[j]);
            }
        }

        mesh.triangles = triangles.ToArray();
        // Normals and UVs must match the vertex count.
        mesh.normals = planet.m_Normals;
        mesh.uv = planet.m_UVs;
    }
}
