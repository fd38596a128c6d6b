/*
 * Welds a grid of chunk meshes at start-up so that neighbouring chunks meet at the same edge
 * positions. Start gathers the child MeshFilters and Checkcompatibility_LowPoly validates them
 * against the four count fields. Only if that succeeds does Fix_LowPoly visit every adjacent pair
 * through Combine_LowPoly. Combine_LowPoly reads one chunk's edge with GetMeshData_LowPoly and
 * overwrites the facing edge of the other, using GetIndexies_LowPoly for each edge's vertex
 * indices. All the index math assumes six vertices per grid cell, stored cell by cell and row
 * after row.
 */
using UnityEngine;


namespace VacuumShaders.LowPolyMeshGenerator
{
  public class CompressedMeshLoader : MonoBehaviour
  {
    private enum SIDE
    {
      Left,
      Right,
      Top,
      Bottom,
    }
    //LowPoly
    public int chunkCountHorizontal;
    public int chunkCountVertical;
    public int vertexCountHorizontal;
    public int vertexCountVertical;

    void Start()
    {
      // Array order is taken as chunk order: Fix_LowPoly treats each run of chunkCountVertical
      // entries as one column, from bottom to top.
      MeshFilter[] childMeshFilter = transform.GetComponentsInChildren<MeshFilter>();

      if(Checkcompatibility_LowPoly(childMeshFilter))
        Fix_LowPoly(childMeshFilter);
    }

    /// <summary>
    /// Succeeds only if every mesh exists and all have the same vertex count, the number of mesh
    /// filters equals the chunk grid size, and the vertex count equals (vertexCountHorizontal - 1)
    /// * (vertexCountVertical - 1) * 6, for example 24 * 24 * 6 = 3456 for 25 by 25. Any failure
    /// logs an error, disables the component and returns false.
    /// </summary>
    bool Checkcompatibility_LowPoly(MeshFilter[] childMeshFilter)
    {
      int vertexCount = 0;

      //====
      if (childMeshFilter == null || childMeshFilter.Length < 1)
      {
        Tools.ConsoleDebug(LogType.Error, "CompressedMeshLoader: '" + transform.name + "' has no compressed mesh data to load\n", null, this);
        enabled = false;
        return false;
      }
      
      if (childMeshFilter[0] == null || childMeshFilter[0].sharedMesh == null || childMeshFilter[0].sharedMesh.vertexCount < 4)
      {
        Tools.ConsoleDebug(LogType.Error, "CompressedMeshLoader: '" + transform.name + "' failed to load some of compressed meshes\n", null, this);
        enabled = false;
        return false;
      }

      vertexCount = childMeshFilter[0].sharedMesh.vertexCount;
      for (int a = 1; a < childMeshFilter.Length; a++)
      if (childMeshFilter[a] == null || childMeshFilter[a].sharedMesh == null || childMeshFilter[a].sharedMesh.vertexCount != vertexCount)
      {
        Tools.ConsoleDebug(LogType.Error, "CompressedMeshLoader: '" + transform.name + "' failed to load some of compressed meshes\n", null, this);
        enabled = false;
        return false;
      }
      //====
      if (chunkCountHorizontal < 1) chunkCountHorizontal = 1;
      if (chunkCountVertical < 1) chunkCountVertical = 1;
      // The clamps write back to the fields, so the later index math uses the clamped values.
      if (childMeshFilter.Length != chunkCountHorizontal * chunkCountVertical)
      {
        Tools.ConsoleDebug(LogType.Error, "CompressedMeshLoader: Total chunk count is not correct.\n", null, this);
        enabled = false;
        return false;
      }
      //====
      if (vertexCountHorizontal < 2) vertexCountHorizontal = 2;
      if (vertexCountVertical < 2) vertexCountVertical = 2;

      if (vertexCount != (vertexCountHorizontal - 1) * (vertexCountVertical - 1) * 6)
      {
        Tools.ConsoleDebug(LogType.Error, "CompressedMeshLoader: Total vertex count is not correct.\n", null, this);
        enabled = false;
        return false;
      }

      return true;
    }
    
    /// <summary>
    /// Chunk (a, b) is at index a * chunkCountVertical + b. The first pass copies each chunk's top
    /// edge onto the bottom edge of the next chunk in its column. The second pass copies right
    /// edges onto the left edge of the chunk one column on. With 2 columns of 3, the pairs are
    /// (0,1), (1,2), (3,4), (4,5), then (0,3), (1,4), (2,5).
    /// </summary>
    void Fix_LowPoly(MeshFilter[] _childMeshFilter)
    {
      int counter = 0;

      //Do horizontal
      for (int a = 0; a < chunkCountHorizontal; a++)
      {
        for (int b = 0; b < chunkCountVertical - 1; b++)
          Combine_LowPoly(_childMeshFilter[counter + b].sharedMesh, _childMeshFilter[counter + b + 1].sharedMesh, true);

        counter = counter + chunkCountVertical;
      }

      //Do vertical
      counter = 0;
      // Runs after the first pass, so a right-edge corner vertex that was already copied from the
      // chunk below carries that position into the next column.
      for (int a = 0; a < chunkCountHorizontal - 1; a++)
      {
        for (int b = 0; b < chunkCountVertical; b++)
          Combine_LowPoly(_childMeshFilter[counter + b].sharedMesh, _childMeshFilter[counter + b + chunkCountVertical].sharedMesh, false);


        counter = counter + chunkCountVertical;
      }
    }

    /// <summary>
    /// Picks out one edge's positions and UVs in the order GetIndexies_LowPoly gives. A UV channel
    /// whose length differs from the vertex count comes back as null, and Combine_LowPoly then
    /// skips that channel.
    /// </summary>
    void GetMeshData_LowPoly(Mesh _mesh, SIDE _side, out Vector3[] vertices, out Vector2[] uv, out Vector2[] uv2)
    {
      int[] indexies = GetIndexies_LowPoly(_side);

      //Get Data
      Vector3[] _vertices = _mesh.vertices;
      Vector2[] _uv = _mesh.uv;
      Vector2[] _uv2 = _mesh.uv2;

      bool hasUV = _mesh.uv != null && _mesh.uv.Length == _mesh.vertices.Length;
      bool hasUV2 = _mesh.uv2 != null && _mesh.uv2.Length == _mesh.vertices.Length;

      vertices = new Vector3[indexies.Length];
      uv = hasUV ? new Vector2[indexies.Length] : null;
      uv2 = hasUV2 ? new Vector2[indexies.Length] : null;

      for (int a = 0; a < indexies.Length; a++)
      {
        int counter = indexies[a];

        vertices[a] = _vertices[counter];
        if (hasUV) uv[a] = _uv[counter];
        if (hasUV2) uv2[a] = _uv2[counter];
      }
    }
    /// <summary>
    /// Returns three indices per cell along the edge, with vertexCountHorizontal - 1 cells of six
    /// vertices per row. Bottom takes cell offsets 0, 4, 3 of the first row and Top takes 1, 2, 5
    /// of the last row. Left takes 0, 1, 4 of each row's first cell and Right takes 2, 5, 3 of each
    /// row's last cell.
    /// </summary>
    int[] GetIndexies_LowPoly(SIDE _side)
    {
      //How many vertex for side
      int perSide = (_side == SIDE.Left || _side == SIDE.Right) ? vertexCountVertical : vertexCountHorizontal;
      perSide = (perSide - 1) * 3;

      int[] _indexies = new int[perSide];

      switch (_side)
      {
        case SIDE.Bottom:
          {
            int counter = 0;
            for (int a = 0; a < perSide; a = a + 3)
            {
              _indexies[a + 0] = counter;
              _indexies[a + 1] = counter + 4;
              _indexies[a + 2] = counter + 3;

              counter = counter + 6;
            }
          }
          break;
        case SIDE.Top:
          {
            // Start of the last row plus 1. With 3 by 3 vertices (24 in all) this is 1 + 6 * 2 * 1
            // = 13, giving 13, 14, 17 and then 19, 20, 23.
            int counter = 1 + 1 * 6 * (vertexCountHorizontal - 1) * (vertexCountVertical - 2);
            for (int a = 0; a < perSide; a = a + 3)
            {
              _indexies[a + 0] = counter;
              _indexies[a + 1] = counter + 1;
              _indexies[a + 2] = counter + 4;

              counter = counter + 6;
            }
          }
          break;
        case SIDE.Left:
          {
            int counter = 0;
            for (int a = 0; a < perSide; a = a + 3)
            {
              _indexies[a + 0] = counter;
              _indexies[a + 1] = counter + 1;
              _indexies[a + 2] = counter + 4;

              counter = counter + 6 * (vertexCountHorizontal - 1);
            }
          }
          break;
        case SIDE.Right:
          {
            int counter = 2 + (vertexCountHorizontal - 2) * 6;
            for (int a = 0; a < perSide; a = a + 3)
            {
              _indexies[a + 0] = counter;
              _indexies[a + 1] = counter + 3;
              _indexies[a + 2] = counter + 1;

              counter = counter + 6 * (vertexCountHorizontal - 1);
            }
          }
          break;

        default:
          {
            for (int a = 0; a < vertexCountHorizontal; a++)
              _indexies[a] = 0;
          }
          break;
      }

      return _indexies;
    }

    /// <summary>
    /// Only _meshTop is changed. These are shared meshes, so the welded positions reach every
    /// renderer that uses them.
    /// </summary>
    void Combine_LowPoly(Mesh _meshBottom, Mesh _meshTop, bool bottomTop)
    {
      Vector3[] vertices;
      Vector2[] uv, uv2;

      GetMeshData_LowPoly(_meshBottom, bottomTop ? SIDE.Top : SIDE.Right, out vertices, out uv, out uv2);

      int[] indexies = GetIndexies_LowPoly(bottomTop ? SIDE.Bottom : SIDE.Left);


      //Set data
      Vector3[] _vertices = _meshTop.vertices;
      Vector2[] _uv = _meshTop.uv;
      Vector2[] _uv2 = _meshTop.uv2;

      if (bottomTop)
      {
        // Source point a+0 goes to two target vertices and point a+1 to the third, which pairs the
        // Top cell offsets with the Bottom ones.
        for (int a = 0; a < vertices.Length; a = a + 3)
        {
          _vertices[indexies[a + 0]] = _vertices[indexies[a + 1]] = vertices[a + 0];
          _vertices[indexies[a + 2]] = vertices[a + 1];

          if (uv != null)
          {
            _uv[indexies[a + 0]] = _uv[indexies[a + 1]] = uv[a + 0];
            _uv[indexies[a + 2]] = uv[a + 1];
          }

          if (uv2 != null)
          {
            _uv2[indexies[a + 0]] = _uv2[indexies[a + 1]] = uv2[a + 0];
            _uv2[indexies[a + 2]] = uv2[a + 1];
          }
        }
      }
        
      else
      {
        // In this case only positions move; any UV arrays written back below keep the target's own
        // values.
        for (int a = 0; a < vertices.Length; a = a + 3)
        {
          _vertices[indexies[a + 1]] = vertices[a + 0];
          _vertices[indexies[a + 0]] = _vertices[indexies[a + 2]] = vertices[a + 2];
        }
      }


      // Mesh.vertices returns a copy, so the edited array has to be assigned back.
      _meshTop.vertices = _vertices;
      if (uv != null)
        _meshTop.uv = _uv;
      if (uv2 != null)
        _meshTop.uv2 = _uv2;
    }
  }
}
