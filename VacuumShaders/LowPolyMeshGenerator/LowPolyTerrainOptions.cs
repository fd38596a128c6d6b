/*
 * Serializable settings for terrain generation. Reset supplies the defaults, and the copy
 * constructor clamps every value into range. Helper methods derive chunk, vertex and triangle
 * counts from the grid fields.
 */
using UnityEngine;

namespace VacuumShaders.LowPolyMeshGenerator
{
  [System.Serializable]
  public class LowPolyTerrainOptions
  {
    // Geometry
    public int chunkCountHorizontal;
    public int chunkCountVertical;

    public int vertexCountHorizontal;
    public int vertexCountVertical;

    // Textures
    public enum SAMPLING_TYPE
    {
      Hard,
      Smooth,
    }
    public SAMPLING_TYPE samplingType;

    public bool useMipmap;
    [Range(0, 1)]
    public float mipmapBias;

    public bool useBlur;

    [Range(1, 64)]
    public int blurAmount;

    [Range(0, 5)]
    public int blurDownSample;

    // Alpha
    public enum ALPHA
    {
      TextureAlpha,
      TextureAlphaInvert,
      One,
      Zero,
    }
    public ALPHA alpha;

    //===================================== FUNCTIONS
    public LowPolyTerrainOptions()
    {
      Reset();
    }

    /// <summary>
    /// A null source gives the defaults. Otherwise counts are raised to at least 1 chunk and 2
    /// vertices per axis, and the slider fields are clamped to the limits their Range attributes
    /// set, so a copy is in range even when its source is not.
    /// </summary>
    public LowPolyTerrainOptions(LowPolyTerrainOptions _right)
    {
      if (_right == null) { Reset(); return; }

      chunkCountHorizontal = _right.chunkCountHorizontal;
      if (chunkCountHorizontal < 1)
        chunkCountHorizontal = 1;

      chunkCountVertical = _right.chunkCountVertical;
      if (chunkCountVertical < 1)
        chunkCountVertical = 1;

      vertexCountHorizontal = _right.vertexCountHorizontal;
      if (vertexCountHorizontal < 2)
        vertexCountHorizontal = 2;

      vertexCountVertical = _right.vertexCountVertical;
      if (vertexCountVertical < 2)
        vertexCountVertical = 2;

      samplingType = _right.samplingType;
      alpha = _right.alpha;

      useMipmap = _right.useMipmap;
      mipmapBias = Mathf.Clamp(_right.mipmapBias, 0, 1);

      useBlur = _right.useBlur;
      blurAmount = Mathf.Clamp(_right.blurAmount, 1, 64);
      blurDownSample = Mathf.Clamp(_right.blurDownSample, 0, 5);
    }

    /// <summary>
    /// Defaults are one chunk of 25 by 25 vertices, smooth sampling, mipmaps and blur off, and
    /// alpha taken from the texture.
    /// </summary>
    public void Reset()
    {
      // Geometry
      chunkCountHorizontal = 1;
      chunkCountVertical = 1;

      vertexCountHorizontal = 25;
      vertexCountVertical = 25;

      // Textures
      samplingType = SAMPLING_TYPE.Smooth;

      useMipmap = false;
      mipmapBias = 0;

      useBlur = false;
      blurAmount = 1;
      blurDownSample = 0;

      // Alpha
      alpha = ALPHA.TextureAlpha;

    }


    //===================================== HELPER FUNCTIONS
    public int GetChunkCount()
    {
      // Clamps the stored fields in place, not just the returned value, so calling it can change
      // the object.
      if (chunkCountHorizontal < 1)
        chunkCountHorizontal = 1;

      if (chunkCountVertical < 1)
        chunkCountVertical = 1;

      return chunkCountHorizontal * chunkCountVertical;
    }

    public int GetVertexCountPerChunk()
    {
      // Six vertices per cell; 25 by 25 gives 24 * 24 * 6 = 3456.
      int total = (((vertexCountHorizontal - 1) * (vertexCountVertical - 1)) * 6);

      // Grids of more than one chunk add 12 per cell along each axis plus 24; for 25 by 25 that is
      // 3456 + 288 + 288 + 24 = 4056. Unlike GetChunkCount, nothing is clamped here.
      if ((chunkCountHorizontal * chunkCountVertical) > 1)
        total = total + 12 * (vertexCountHorizontal - 1) + 12 * (vertexCountVertical - 1) + 24;

      return total;
    }

    public int GetTriangleCountPerChunk()
    {
      // Two triangles per cell, so 25 by 25 gives 1152.
      return ((vertexCountHorizontal - 1) * (vertexCountVertical - 1)) * 2;
    }
  }
}
